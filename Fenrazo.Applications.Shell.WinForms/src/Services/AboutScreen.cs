/*
 * Shows the about dialog modally, passing the optional status and component list (either may be
 * null), and disposes the dialog once it closes. Each call builds a new dialog.
 */
using System.Collections.Generic;

using Fenrazo.Applications.Shell.WinForms.Forms;
using Fenrazo.Applications.Shell.Interfaces;
using Fenrazo.Applications.Shell.Services;

namespace Fenrazo.Applications.Shell.WinForms.Services
{
    public class AboutScreen : IAboutScreen
    {
        public void Show(IStatusProvider status = null, IEnumerable<IComponentProvider> components = null)
        {
            using (var frm = new AboutDialog())
            {
                frm.Status = status;
                frm.Components = components;
                frm.ShowDialog();
            }
        }
    }
}
