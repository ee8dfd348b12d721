/*
 * Describes one named color theme: an id, whether it is standard, and background, border and text
 * colors for controls, windows, and active, disabled, highlighted and error states.
 */
using System.Drawing;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IThemeColors
    {
        int Id { get; }
        string Name { get; }
        bool IsStandard { get; }

        Color ControlBackColor { get; }
        Color ControlBorderColor { get; }
        Color ControlTextColor { get; }
        Color WindowBackColor { get; }
        Color WindowBorderColor { get; }
        Color WindowTextColor { get; }
        Color ActiveBackColor { get; }
        Color ActiveBorderColor { get; }
        Color ActiveTextColor { get; }
        /// <summary>
        /// Disabled and highlight states define only background and text colors, with no border
        /// color.
        /// </summary>
        Color DisabledBackColor { get; }
        Color DisabledTextColor { get; }
        Color HighlightBackColor { get; }
        Color HighlightTextColor { get; }
        Color ErrorBackColor { get; }
        Color ErrorBorderColor { get; }
        Color ErrorTextColor { get; }
    }
}
