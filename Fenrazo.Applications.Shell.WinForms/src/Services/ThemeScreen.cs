/*
 * Opens a new theme dialog modally on each call and disposes it when it closes.
 */
using Fenrazo.Applications.Shell.WinForms.Forms;
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.WinForms.Services
{
    public class ThemeScreen : IThemeScreen
    {
        public void Show()
        {
            using (var frm = new ThemeDialog())
                frm.ShowDialog();
        }
    }
}
