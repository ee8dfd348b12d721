/*
 * Four sides on which list view actions can be aligned.
 */
namespace Fenrazo.Applications.Shell.WinForms.ListViews
{
    public enum ActionsAlign
    {
        Left, Right, Top, Bottom
    }
}
