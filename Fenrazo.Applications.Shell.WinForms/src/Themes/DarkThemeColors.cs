/*
 * Fixed dark palette in which each member returns a constant, with Id 0x03 and Name "Dark"
 * identifying it and IsStandard false. Colors are given per state (control, window, active,
 * disabled, highlight and error) as background and text, and most states also have a border.
 */
using System.Drawing;

using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.WinForms.Themes
{
    public class DarkThemeColors : IThemeColors
    {
        #region IThemeColors members
        public int Id
        {
            get { return 0x03; }
        }
        public string Name
        {
            get { return "Dark"; }
        }
        public bool IsStandard
        {
            get { return false; }
        }
        /// <summary>
        /// Controls are black with white text, while windows use DimGray with white text.
        /// </summary>
        public Color ControlBackColor
        {
            get { return Color.Black; }
        }
        public Color ControlBorderColor
        {
            get { return Color.Gray; }
        }
        public Color ControlTextColor
        {
            get { return Color.White; }
        }
        public Color WindowBackColor
        {
            get { return Color.DimGray; }
        }
        public Color WindowBorderColor
        {
            get { return Color.WhiteSmoke; }
        }
        public Color WindowTextColor
        {
            get { return Color.White; }
        }
        public Color ActiveBackColor
        {
            get { return Color.SlateGray; }
        }
        /// <summary>
        /// Active border and active text share AliceBlue on a SlateGray background.
        /// </summary>
        public Color ActiveBorderColor
        {
            get { return Color.AliceBlue; }
        }
        public Color ActiveTextColor
        {
            get { return Color.AliceBlue; }
        }
        public Color DisabledBackColor 
        {
            get { return Color.DarkGray; }
        }
        public Color DisabledTextColor
        {
            get { return Color.WhiteSmoke; }
        }
        /// <summary>
        /// Highlighted items use black text on DarkOrange.
        /// </summary>
        public Color HighlightBackColor
        {
            get { return Color.DarkOrange; }
        }
        public Color HighlightTextColor
        {
            get { return Color.Black; }
        }
        public Color ErrorBackColor
        {
            get { return Color.MediumVioletRed; }
        }
        public Color ErrorBorderColor
        {
            get { return Color.DarkMagenta; }
        }
        /// <summary>
        /// The red error text is the same color LightThemeColors uses.
        /// </summary>
        public Color ErrorTextColor
        {
            get { return Color.Red; }
        }
        #endregion
    }
}
