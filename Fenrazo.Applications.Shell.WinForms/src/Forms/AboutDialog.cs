/*
 * Builds the About window in code and fills it through two write-only properties. Status sets a
 * multi-line text from the status provider, and Components refills a details list with one row per
 * component. The single OK button is both the accept and the cancel button, so Enter and Escape
 * both close the dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Services;
using Fenrazo.Applications.Shell.WinForms.Themes;

namespace Fenrazo.Applications.Shell.WinForms.Forms
{
    /// <summary>
    /// The About window: the banner, the user, company, physician and contract of the status
    /// provider, and the installed components.
    /// </summary>
    public class AboutDialog : Form
    {
        private readonly Label labelStatus;
        private readonly ListView listComponents;

        public AboutDialog()
        {
            Text = Configuration.ApplicationTitle;
            Icon = Configuration.ApplicationIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 400);
            Font = new Font("Microsoft Sans Serif", 9.75F);

            var banner = new Banner { Dock = DockStyle.Top };
            labelStatus = new Label { Dock = DockStyle.Top, Height = 80, Padding = new Padding(8) };
            listComponents = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            foreach (var header in new[] { "Name", "Version", "Company", "License", "Url", "Installed" })
            {
                // Name and License get 150-pixel columns; the other four get 90 pixels.
                listComponents.Columns.Add(header, header == "Name" || header == "License" ? 150 : 90);
            }
            var footer = new Footer { Width = ClientSize.Width };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(88, 28), Location = new Point(540, 8), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            footer.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;

            // Docked controls are laid out in reverse of the order they are added. The fill list
            // is added first, so it takes the space left below the banner and the status label.
            Controls.Add(listComponents);
            Controls.Add(labelStatus);
            Controls.Add(banner);
            Controls.Add(footer);
            this.ApplyThemeColors();
        }

        public IStatusProvider Status
        {
            set
            {
                // A null provider clears the text. Otherwise the four values go on separate lines:
                // user, company, physician, contract.
                labelStatus.Text = value == null ? string.Empty : string.Join("\n",
                    value.UserName, value.CompanyName, value.PhysicianName, value.ContractNo);
            }
        }

        public IEnumerable<IComponentProvider> Components
        {
            set
            {
                // Clearing first makes each assignment replace the list, and a null sequence
                // leaves it empty. Each row's cells follow the column order, and the description
                // becomes the row's tooltip.
                listComponents.Items.Clear();
                foreach (var component in value ?? new IComponentProvider[0])
                {
                    listComponents.Items.Add(new ListViewItem(new[]
                    {
                        component.Name, component.Version, component.Company, component.License, component.Url,
                        component.IsInstalled ? "Yes" : "No"
                    }) { ToolTipText = component.Description });
                }
            }
        }
    }
}
