/*
 * Exposes a read-only title string for a screen.
 */
namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IScreenTitle
    {
        string ScreenTitle { get; }
    }
}
