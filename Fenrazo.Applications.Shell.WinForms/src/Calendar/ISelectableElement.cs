using System.Drawing;

namespace Fenrazo.Applications.Shell.WinForms.Calendar
{
    /// <summary>
    /// Minimal selectable element contract: whether it is selected and its bounding rectangle.
    /// </summary>
    public interface ISelectableElement
    {
        bool Selected { get; }
        Rectangle Bounds { get; }
    }
}
