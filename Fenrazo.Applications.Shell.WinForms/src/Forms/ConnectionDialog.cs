/*
 * Shows one required server field, prefilled from Configuration.ApplicationDataSource. Display
 * runs the dialog modally. It writes the edited text back only when the user confirms with OK and
 * the field has a value, and it returns the dialog result in every case.
 */
using System.Drawing;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.WinForms.Properties;
using Fenrazo.Applications.Shell.WinForms.Themes;

namespace Fenrazo.Applications.Shell.WinForms.Forms
{
    /// <summary>
    /// Edits the database server; OK stores it in Configuration.ApplicationDataSource.
    /// </summary>
    public class ConnectionDialog : DataDialog
    {
        private readonly DataEditor dataEditorServer;

        public ConnectionDialog()
        {
            // The caption reuses the field label, with TrimEnd removing any trailing colons.
            Text = Resources.LoginDatabaseServerLabel.TrimEnd(':');
            Icon = Configuration.ApplicationIcon;
            ClientSize = new Size(380, 110);
            Font = new Font("Microsoft Sans Serif", 9.75F);
            var label = new DataLabel { Text = Resources.LoginDatabaseServerLabel, Location = new Point(12, 20), Size = new Size(100, 22), Required = true };
            dataEditorServer = new DataEditor { Location = new Point(118, 18), Size = new Size(246, 22), Text = Configuration.ApplicationDataSource };
            Controls.Add(label);
            Controls.Add(dataEditorServer);
            this.ApplyThemeColors();
        }

        public static DialogResult Display()
        {
            // Closing a dialog opened with ShowDialog hides it without disposing it, so the using
            // block disposes it after the value is read.
            using (var dialog = new ConnectionDialog())
            {
                var result = dialog.ShowDialog();
                if (result == DialogResult.OK && dialog.dataEditorServer.HasValue)
                {
                    Configuration.ApplicationDataSource = dialog.dataEditorServer.Text;
                }
                return result;
            }
        }
    }
}
