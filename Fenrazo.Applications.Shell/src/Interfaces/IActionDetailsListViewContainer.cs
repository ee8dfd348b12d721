using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.Interfaces
{
    /// <summary>
    /// A list container with action buttons and a details list.
    /// </summary>
    public interface IActionDetailsListViewContainer : IActionListViewContainer, IDetailsListViewContainer
    {
    }

    /// <summary>
    /// A window that takes the colour theme.
    /// </summary>
    public interface IColorTheme
    {
        void ApplyColors(Form form);
    }
}
