/*
 * Theme screen contract with a single parameterless Show method.
 */
namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IThemeScreen
    {
        void Show();
    }
}
