/*
 * Dialog that hosts a given filter control with a localized title. Fill docking makes the control
 * resize with the dialog, whose designer sets a minimum size.
 */
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Reports.Properties;

namespace Fenrazo.Applications.Shell.Reports
{
    public partial class FilterDialog : DataDialog
    {

        public FilterDialog(UserControl filterControl)
        {
            InitializeComponent();
            LocalizeComponent();

            this.filterControl = filterControl;

            this.filterControl.Dock = DockStyle.Fill;
            Controls.Add(filterControl);
        }

        private void LocalizeComponent()
        {
            this.Text = Resources.FilterDialogText;
        }

        private UserControl filterControl;
    }
}
