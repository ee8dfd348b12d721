/*
 * Tests the data controls and the message dialog. The validator test drives a modal form with
 * queued accepts and counts the messages that Ui answers. The editor test checks that typed
 * editors keep values and map list values to rows. The dialog test lets Ui tick the checkbox of a
 * message form and press one of its buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Xunit;

namespace Fenrazo.Applications.Tests
{
    public class ControlsTests
    {
        private sealed class EditForm : Form
        {
            public readonly IContainer components = new Container();
            public readonly DataEditor Editor = new DataEditor { Name = "editor" };
            public readonly DataValidator Validator;
            public readonly Button Accept = new Button { Text = "Accept", Top = 40, DialogResult = DialogResult.OK };

            public EditForm()
            {
                // The rules are set between BeginInit and EndInit: the editor is required and must
                // be 3 to 5 characters long.
                Validator = new DataValidator(components);
                ((ISupportInitialize)Validator).BeginInit();
                Controls.Add(Editor);
                Controls.Add(Accept);
                AcceptButton = Accept;
                Validator.SetLabel(Editor, new DataLabel { Text = "Name" });
                Validator.SetRequired(Editor, true);
                Validator.SetMinLength(Editor, 3);
                Validator.SetMaxLength(Editor, 5);
                ((ISupportInitialize)Validator).EndInit();
            }
        }

        [Fact]
        public void ValidatorAppliesRequiredAndLengthRulesAndTheVeto()
        {
            // The five texts fail the required rule, the minimum and the maximum, then pass twice;
            // the handler vetoes the fourth, so only the fifth closes the form.
            var texts = new Queue<string>(new[] { "", "ab", "abcdef", "abcd", "abcd" });
            var results = new List<DialogResult>();
            var marked = false;
            // Three OK answers are queued, one for each of the three rejected texts, which the
            // test expects to raise a message each.
            using (var form = new EditForm())
            using (var ui = new Ui().Answer("OK").Answer("OK").Answer("OK"))
            {
                form.Validator.FormValidated += (sender, e) =>
                {
                    // At the fourth accept three results are recorded; the handler sets Handled to
                    // true and IsValid to false, vetoing a valid text without a message.
                    if (results.Count == 3) e.IsValid = !(e.Handled = true);
                };
                // Each accept is a message of its own, as a click is, and the form is modal.
                Action accept = null;
                accept = () =>
                {
                    form.Editor.Text = texts.Dequeue();
                    form.Accept.PerformClick();
                    results.Add(form.DialogResult);
                    // Records whether any rejected text painted the editor in the error colour.
                    marked |= form.Editor.BackColor == form.Validator.ErrorBackColor;
                    if (texts.Count > 0) form.BeginInvoke(accept);
                };
                // Accepts start only once the modal loop runs, because ShowDialog blocks until the
                // form closes.
                form.Shown += (sender, e) => form.BeginInvoke(accept);

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                // DialogResult stays None while the form stays open and becomes OK on the fifth
                // accept.
                Assert.Equal(new[] { DialogResult.None, DialogResult.None, DialogResult.None, DialogResult.None, DialogResult.OK }, results.ToArray());
                Assert.True(marked);
                // After the valid text, the editor no longer shows the error colour.
                Assert.NotEqual(form.Validator.ErrorBackColor, form.Editor.BackColor);
                Assert.Equal(3, ui.Messages.Count);
                // The first message names the editor through the text of its label.
                Assert.Contains("Name", ui.Messages[0]);
            }
        }

        [Fact]
        public void DataEditorKeepsTypedValues()
        {
            var date = new DataEditor { Style = DataEditorStyle.DateTextBox };
            date.Value = new DateTime(2024, 3, 5);
            Assert.Equal(new DateTime(2024, 3, 5), date.Value);
            // A date editor keeps the DateTime it is given; null leaves it with no value.
            date.Value = null;
            Assert.False(date.HasValue);

            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Value", typeof(int));
            table.Rows.Add("Initial", 0);
            table.Rows.Add("Rectificative", 1);
            using (var form = new Form())
            {
                var list = new DataEditor { Style = DataEditorStyle.DropDownList, ListDataSource = table, ListDisplayMember = "Name", ListValueMember = "Value" };
                var selector = new DataEditor { Style = DataEditorStyle.EllipsisEdit, ListDataSource = table, ListDisplayMember = "Name", ListValueMember = "Value" };
                form.Controls.Add(list);
                form.Controls.Add(selector);
                // The form is shown so that the list editors are bound to their table before any
                // values are set.
                form.Show();
                // Setting Value to 1 selects the row whose Value column is 1.
                list.Value = 1;
                Assert.Equal("Rectificative", ((DataRowView)list.ListSelectedItem)["Name"]);
                Assert.Equal(1, list.Value);
                selector.ListSelectedIndex = 1;
                // The ellipsis editor shows the value member of the selected row as its text, so
                // row 1 gives "1".
                Assert.Equal("1", selector.Text);
                Assert.Equal("Rectificative", ((DataRowView)selector.ListSelectedItem)["Name"]);
            }
        }

        [Fact]
        public void ShowDialogReturnsThePressedButtonAndTheCheckBox()
        {
            using (new Ui().On<MessageForm>(f =>
            {
                // The handler ticks the form's only checkbox and then clicks "Later".
                Ui.All<CheckBox>(f).Single().Checked = true;
                Ui.Click(f, "Later");
            }))
            {
                var isChecked = false;
                var choice = Messages.ShowDialog("Save?", "Test", new[] { "Now", "Later" }, MessageIcons.Question, 0, null, "Remember", ref isChecked);
                // The pressed button's text comes back as the result, and the checkbox state comes
                // back through the ref argument.
                Assert.Equal("Later", choice);
                Assert.True(isChecked);
            }
        }
    }
}
