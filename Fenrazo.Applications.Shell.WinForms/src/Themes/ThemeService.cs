/*
 * Applies theme colors to a form by delegating to its ApplyThemeColors extension method.
 */
using System.Windows.Forms;
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.WinForms.Themes
{
    public class ThemeService : IThemeService
    {
        public void ApplyColors(Form form)
        {
            form.ApplyThemeColors();
        }
    }
}
