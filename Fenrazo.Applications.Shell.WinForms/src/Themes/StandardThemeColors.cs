/*
 * Supplies the built-in standard theme with constant Id 1, name "Standard" and IsStandard true.
 * Most colors are read from the system colors on each access, so they follow the current desktop
 * color scheme.
 */
using System.Drawing;
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.WinForms.Themes
{
    public class StandardThemeColors : IThemeColors
    {
        public int Id { get { return 1; } }

        public string Name { get { return "Standard"; } }

        public bool IsStandard { get { return true; } }

        public Color ControlBackColor { get { return SystemColors.Control; } }

        public Color ControlBorderColor { get { return SystemColors.ControlDark; } }

        public Color ControlTextColor { get { return SystemColors.ControlText; } }

        public Color WindowBackColor { get { return SystemColors.Window; } }

        public Color WindowBorderColor { get { return SystemColors.WindowFrame; } }

        public Color WindowTextColor { get { return SystemColors.WindowText; } }

        public Color ActiveBackColor { get { return SystemColors.Info; } }

        public Color ActiveBorderColor { get { return SystemColors.HotTrack; } }

        public Color ActiveTextColor { get { return SystemColors.InfoText; } }

        /// <summary>
        /// Disabled controls share the normal control background and differ only by the gray text
        /// color.
        /// </summary>
        public Color DisabledBackColor { get { return SystemColors.Control; } }

        public Color DisabledTextColor { get { return SystemColors.GrayText; } }

        public Color HighlightBackColor { get { return SystemColors.Highlight; } }

        public Color HighlightTextColor { get { return SystemColors.HighlightText; } }

        /// <summary>
        /// The error colors are fixed named colors rather than system colors, so they stay the same
        /// under any desktop color scheme.
        /// </summary>
        public Color ErrorBackColor { get { return Color.LightPink; } }

        public Color ErrorBorderColor { get { return Color.HotPink; } }

        public Color ErrorTextColor { get { return Color.Red; } }
    }
}
