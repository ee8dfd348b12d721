/*
 * Fixed light palette matching DarkThemeColors member for member, with Id 0x02 and Name "Light".
 * Every getter returns a constant named color, and IsStandard is false. The region blocks only
 * group the background, border and text colors of each state.
 */
using System.Drawing;

using Fenrazo.Applications.Shell.Enums;
using Fenrazo.Applications.Shell.Interfaces;


namespace Fenrazo.Applications.Shell.WinForms.Themes
{
    public class LightThemeColors : IThemeColors
    {
        #region Properties of IThemeColors

#region ThemeColorsControl
        public int Id
        {
            get { return 0x02; }
        }
        public string Name
        {
            get { return "Light"; }
        }
        public bool IsStandard
        {
            get { return false; }
        }
#endregion


#region ThemeColorsGroup
        /// <summary>
        /// Controls are LightGray with DarkGray borders and black text, while windows are
        /// GhostWhite with MidnightBlue text.
        /// </summary>
        public Color ControlBackColor
        {
            get { return Color.LightGray; }
        }
        public Color ControlBorderColor
        {
            get { return Color.DarkGray; }
        }
        public Color ControlTextColor
        {
            get { return Color.Black; }
        }
#endregion
#region ThemeColorsGroup
        public Color WindowBackColor
        {
            get { return Color.GhostWhite; }
        }
        public Color WindowBorderColor
        {
            get { return Color.LightSlateGray; }
        }
        public Color WindowTextColor
        {
            get { return Color.MidnightBlue; }
        }
#endregion
#region ThemeColorsGroup
        public Color ActiveBackColor
        {
            get { return Color.AliceBlue; }
        }
        public Color ActiveBorderColor
        {
            // Window and active borders share LightSlateGray, so active elements differ from
            // windows only in background and text color.
            get { return Color.LightSlateGray; }
        }
        public Color ActiveTextColor
        {
            get { return Color.DarkSlateBlue; }
        }
#endregion
#region ThemeColorsGroup
        /// <summary>
        /// The disabled background equals ControlBackColor, so a disabled control differs from an
        /// enabled one only by its Gray text.
        /// </summary>
        public Color DisabledBackColor
        {
            get { return Color.LightGray; }
        }
        public Color DisabledTextColor
        {
            get { return Color.Gray; }
        }
#endregion
#region ThemeColorsGroup
        /// <summary>
        /// Highlight is the only dark background in this palette, with LightYellow text on
        /// MediumBlue.
        /// </summary>
        public Color HighlightBackColor
        {
            get { return Color.MediumBlue; }
        }
        public Color HighlightTextColor
        {
            get { return Color.LightYellow; }
        }
#endregion
#region ThemeColorsGroup
        public Color ErrorBackColor
        {
            get { return Color.LightPink; }
        }
        public Color ErrorBorderColor
        {
            get { return Color.HotPink; }
        }
        public Color ErrorTextColor
        {
            get { return Color.Red; }
        }
#endregion
#endregion
    }
}
