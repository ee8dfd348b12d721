/*
 * Shows messages on a form of its own instead of a standard message box. The info, warning and
 * error calls and the Yes/No confirm all go through ShowDialog. ShowDialog builds a MessageForm,
 * shows it modally, and reads back the pressed button's text and the check box state. The form
 * lays out an icon, the message, optional detail, an optional check box and a row of buttons, with
 * the default button chosen by index into the given button texts.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fenrazo.Applications.Framework
{
    public enum MessageIcons
    {
        /// <summary>
        /// None yields no picture in the icon cell.
        /// </summary>
        None,
        Information,
        Warning,
        Error,
        Question
    }

    /// <summary>
    /// Messages shown to the user on the Framework's message form.
    /// </summary>
    public static class Messages
    {
        public static void ShowInfo(string message)
        {
            Show(message, MessageIcons.Information, null);
        }

        public static void ShowWarning(string message)
        {
            Show(message, MessageIcons.Warning, null);
        }

        /// <summary>
        /// Shows the message with the exception's detail.
        /// </summary>
        public static void ShowError(string message, Exception exception)
        {
            Show(message, MessageIcons.Error, exception == null ? null : exception.ToString());
        }

        /// <summary>
        /// Asks a Yes/No question; true for Yes.
        /// </summary>
        public static bool ShowConfirm(string message)
        {
            var yes = Properties.Resources.ButtonYes;
            var isChecked = false;
            // Yes is the default button. The answer is the pressed button's text, so closing the
            // form without a button gives null and counts as No.
            return ShowDialog(message, Configuration.ApplicationTitle, new[] { yes, Properties.Resources.ButtonNo }, MessageIcons.Question, 0, null, null, ref isChecked) == yes;
        }

        /// <summary>
        /// Shows the message with the given buttons; returns the text of the button pressed
        /// (null when the form is closed otherwise). The check box is shown when its text is given.
        /// </summary>
        public static string ShowDialog(string message, string caption, string[] buttons, MessageIcons icon, int defaultButton, string detail, string checkBoxText, ref bool checkBoxChecked)
        {
            using (var form = new MessageForm(message, caption, buttons, icon, defaultButton, detail, checkBoxText, checkBoxChecked))
            {
                form.ShowDialog();
                // Read here, before the using block disposes the form.
                checkBoxChecked = form.CheckBoxChecked;
                return form.Choice;
            }
        }

        private static void Show(string message, MessageIcons icon, string detail)
        {
            var isChecked = false;
            ShowDialog(message, Configuration.ApplicationTitle, new[] { Properties.Resources.ButtonOK }, icon, 0, detail, null, ref isChecked);
        }
    }

    /// <summary>
    /// The message form: icon, message, optional detail and check box, and a row of buttons.
    /// </summary>
    public class MessageForm : Form
    {
        private readonly CheckBox checkBox;

        public MessageForm(string message, string caption, string[] buttons, MessageIcons icon, int defaultButton, string detail, string checkBoxText, bool checkBoxChecked)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Font = new Font("Microsoft Sans Serif", 9.75F);

            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(10), Dock = DockStyle.Fill };
            var image = GetIcon(icon);
            layout.Controls.Add(new PictureBox { Image = image, Size = new Size(40, 40), SizeMode = PictureBoxSizeMode.CenterImage }, 0, 0);
            // Width is capped at 480 with no height limit, so long messages wrap onto more lines.
            layout.Controls.Add(MessageLabel = new Label { Text = message, AutoSize = true, MaximumSize = new Size(480, 0), Margin = new Padding(6, 10, 6, 10) }, 1, 0);
            if (!string.IsNullOrEmpty(detail))
            {
                // Row 1 is filled only when detail is given.
                layout.Controls.Add(new TextBox { Text = detail, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Size = new Size(480, 100) }, 1, 1);
            }
            // The check box is always placed in row 2 but hidden without text, so CheckBoxChecked
            // then returns the value passed in.
            checkBox = new CheckBox { Text = checkBoxText, Checked = checkBoxChecked, AutoSize = true, Visible = !string.IsNullOrEmpty(checkBoxText) };
            layout.Controls.Add(checkBox, 1, 2);

            var buttonPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            // Adding in reverse to a right-to-left flow shows the buttons left to right in array
            // order. For {Yes, No}, No is added first at the right edge and Yes lands to its left.
            foreach (var text in Enumerable.Reverse(buttons))
            {
                var button = new Button { Text = text, AutoSize = true, MinimumSize = new Size(88, 28) };
                button.Click += (sender, e) =>
                {
                    Choice = ((Button)sender).Text;
                    // Every button gives OK and closes the modal form, so Choice is what tells the
                    // buttons apart.
                    DialogResult = DialogResult.OK;
                };
                buttonPanel.Controls.Add(button);
            }
            layout.Controls.Add(buttonPanel, 1, 3);
            Controls.Add(layout);

            // The panel holds the buttons in reversed order; reversing again restores array order,
            // so defaultButton indexes the buttons array.
            var buttonsInOrder = buttonPanel.Controls.OfType<Button>().Reverse().ToList();
            // An out-of-range index leaves the form without an accept button or an initially
            // focused button.
            if (defaultButton >= 0 && defaultButton < buttonsInOrder.Count)
            {
                AcceptButton = buttonsInOrder[defaultButton];
                ActiveControl = buttonsInOrder[defaultButton];
            }
        }

        public Label MessageLabel { get; private set; }

        /// <summary>
        /// Text of the button pressed; null while none was.
        /// </summary>
        public string Choice { get; private set; }

        public bool CheckBoxChecked
        {
            get { return checkBox.Checked; }
        }

        private static Image GetIcon(MessageIcons icon)
        {
            switch (icon)
            {
                case MessageIcons.Information: return SystemIcons.Information.ToBitmap();
                case MessageIcons.Warning: return SystemIcons.Warning.ToBitmap();
                case MessageIcons.Error: return SystemIcons.Error.ToBitmap();
                case MessageIcons.Question: return SystemIcons.Question.ToBitmap();
                default: return null;
            }
        }
    }
}
