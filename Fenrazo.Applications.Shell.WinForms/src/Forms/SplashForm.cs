using System.Drawing;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.WinForms.Properties;

namespace Fenrazo.Applications.Shell.WinForms.Forms
{
    /// <summary>
    /// The splash window: the splash image, the product title and a status line.
    /// </summary>
    public class SplashForm : Form
    {
        private readonly Label labelTitle;
        private readonly Label labelStatus;

        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(480, 200);
            BackColor = SystemColors.Window;
            Font = new Font("Microsoft Sans Serif", 9.75F);
            BackgroundImage = Resources.Splash;
            BackgroundImageLayout = ImageLayout.Stretch;
            Icon = Configuration.ApplicationIcon;
            Text = Configuration.ProductTitle;

            labelTitle = new Label
            {
                Text = Configuration.ProductTitle,
                Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold),
                Dock = DockStyle.Top,
                Height = 120,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };
            labelStatus = new Label
            {
                Dock = DockStyle.Bottom,
                Height = 32,
                Padding = new Padding(8, 0, 8, 0),
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = Color.Transparent
            };
            Controls.Add(labelTitle);
            Controls.Add(labelStatus);
        }

        /// <summary>
        /// Shows the message on the status line at once: the window paints only when its
        /// queued messages are handled, and the start keeps the UI thread busy in between.
        /// </summary>
        public void SetMessage(string message)
        {
            labelStatus.Text = message;
            Refresh();
            Application.DoEvents();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
        }
    }
}
