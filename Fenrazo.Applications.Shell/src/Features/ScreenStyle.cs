/*
 * Names two screen styles: an MDI child window or a modal dialog.
 */
namespace Fenrazo.Applications.Shell.Features
{
    public enum ScreenStyle
    {
        MdiChild = 0,
        ModalDialog = 1
    }
}
