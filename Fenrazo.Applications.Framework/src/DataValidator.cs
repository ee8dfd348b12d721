/*
 * Keeps per-control rules and checks them when the form closes with OK. The setters fill the rules
 * through GetRules. EndInit must run after the controls sit on their form: it finds that form and
 * hooks its accept button and its closing. Pressing the accept button sets DialogResult to OK
 * unless the button has its own. The closing handler then runs ValidateForm, which marks failing
 * controls, lets FormValidated subscribers change the outcome or claim the message, warns and
 * focuses, and cancels the close when the result is invalid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fenrazo.Applications.Framework
{
    /// <summary>
    /// Validates a form's data controls when its accept button is pressed: required values and
    /// minimum and maximum lengths. Invalid controls take the error colours, FormValidated may
    /// veto, and the form closes with OK only when valid.
    /// </summary>
    public class DataValidator : Component, ISupportInitialize
    {
        public delegate void FormValidatedEventHandler(object sender, FormValidatedEventArgs e);

        public class FormValidatedEventArgs : EventArgs
        {
            public FormValidatedEventArgs(bool isValid)
            {
                IsValid = isValid;
            }

            /// <summary>
            /// A handler may overwrite this. ValidateForm returns whatever it holds after
            /// FormValidated has run, so a handler can accept invalid data or veto valid data.
            /// </summary>
            public bool IsValid { get; set; }

            /// <summary>
            /// Set by a handler that has told the user itself.
            /// </summary>
            public bool Handled { get; set; }
        }

        private sealed class Rules
        {
            public DataLabel Label;
            public bool Required;
            public int MinLength;
            public int MaxLength;
            /// <summary>
            /// Colours the control had before it was first marked invalid. They are null while the
            /// control is not marked, so a repeated failure keeps the first saved colours rather
            /// than the error colours.
            /// </summary>
            public Color? BackColor;
            public Color? ForeColor;
        }

        /// <summary>
        /// GetRules creates an entry on first use, so several setters called for one control fill a
        /// single Rules.
        /// </summary>
        private readonly Dictionary<Control, Rules> rules = new Dictionary<Control, Rules>();
        private Form form;

        public DataValidator()
        {
            ErrorBackColor = Color.MistyRose;
            ErrorBorderColor = Color.Red;
            ErrorForeColor = Color.DarkRed;
            ValidateInvisibleControls = true;
        }

        public DataValidator(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event FormValidatedEventHandler FormValidated;

        public Color ErrorBackColor { get; set; }
        public Color ErrorBorderColor { get; set; }
        public Color ErrorForeColor { get; set; }

        public bool ValidateInvisibleControls { get; set; }

        public void SetLabel(Control control, DataLabel label)
        {
            GetRules(control).Label = label;
        }

        public void SetRequired(Control control, bool required)
        {
            GetRules(control).Required = required;
        }

        public void SetMinLength(Control control, int length)
        {
            GetRules(control).MinLength = length;
        }

        public void SetMaxLength(Control control, int length)
        {
            GetRules(control).MaxLength = length;
        }

        /// <summary>
        /// Nothing to do here: all wiring happens in EndInit, which needs the rules already
        /// registered.
        /// </summary>
        public void BeginInit()
        {
        }

        /// <summary>
        /// Hooks the accept button of the form that holds the validated controls, and the
        /// form's closing: a modal form closes the moment its DialogResult is set (under Mono
        /// before the button's Click runs), so closing with OK is vetoed there.
        /// </summary>
        public void EndInit()
        {
            // The form comes from the first control in the rules that already has one. With no
            // rules, or no control yet on a form, form stays null and nothing is hooked.
            form = rules.Keys.Select(c => c.FindForm()).FirstOrDefault(f => f != null);
            // Only a Button accept button is hooked; any other accept button, or none, leaves
            // validation unwired.
            var acceptButton = form?.AcceptButton as Button;
            if (acceptButton != null)
            {
                acceptButton.Click += OnAcceptButtonClick;
                form.FormClosing += OnFormClosing;
            }
        }

        private void OnAcceptButtonClick(object sender, EventArgs e)
        {
            // A button with its own DialogResult sets the form's itself. Otherwise setting OK here
            // closes a modal form, and that close is what routes the click through OnFormClosing.
            if (((Button)sender).DialogResult == DialogResult.None) form.DialogResult = DialogResult.OK;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is validated; any other result closes without checks. Cancelling
            // keeps the form open with the invalid controls marked.
            if (form.DialogResult == DialogResult.OK && !ValidateForm()) e.Cancel = true;
        }

        private bool ValidateForm()
        {
            var invalid = new List<Control>();
            foreach (var entry in rules)
            {
                var control = entry.Key;
                var rule = entry.Value;
                // Disabled controls always pass. Hidden ones pass only when
                // ValidateInvisibleControls is false.
                var checkedControl = control.Enabled && (ValidateInvisibleControls || control.Visible);
                // A DataEditor without a value counts as empty, whatever its Text shows.
                var text = control is DataEditor && !((DataEditor)control).HasValue ? string.Empty : control.Text ?? string.Empty;
                // Empty text fails only when required and skips the length checks. Example with
                // MinLength 3 and MaxLength 10: "ab" fails, "abc" passes, and "" passes unless
                // required. A MaxLength of zero or less means no upper limit.
                var isValid = !checkedControl
                              || (text.Length == 0 ? !rule.Required
                                                   : text.Length >= rule.MinLength && (rule.MaxLength <= 0 || text.Length <= rule.MaxLength));
                // Valid controls are passed too, so fields fixed since the last attempt get their
                // colours back.
                MarkControl(control, rule, isValid);
                if (!isValid) invalid.Add(control);
            }

            var args = new FormValidatedEventArgs(invalid.Count == 0);
            FormValidated?.Invoke(this, args);
            // The warning needs at least one failing control. A handler that vetoes otherwise
            // valid data therefore gets no message unless it shows its own.
            if (!args.IsValid && !args.Handled && invalid.Count > 0)
            {
                // The label's text names the field when a label is set, else the control's Name;
                // the names go one per line into the resource message.
                var names = invalid.Select(c => rules[c].Label != null ? rules[c].Label.Text : c.Name);
                Messages.ShowWarning(string.Format(Properties.Resources.MessageInvalidFields, string.Join(Environment.NewLine, names)));
                // Focus goes to the first failing control in the dictionary's enumeration order.
                invalid[0].Focus();
            }
            return args.IsValid;
        }

        private void MarkControl(Control control, Rules rule, bool isValid)
        {
            if (!isValid)
            {
                // The normal colours are saved only on the first failure, so a control that fails
                // twice does not keep the error colours as its own.
                rule.BackColor = rule.BackColor ?? control.BackColor;
                rule.ForeColor = rule.ForeColor ?? control.ForeColor;
                control.BackColor = ErrorBackColor;
                control.ForeColor = ErrorForeColor;
                var editor = control as DataEditor;
                if (editor != null) editor.BorderColor = ErrorBorderColor;
            }
            else if (rule.BackColor.HasValue)
            {
                // Reached only for a control that was marked. Clearing the saved pair lets the
                // next failure save afresh.
                control.BackColor = rule.BackColor.Value;
                control.ForeColor = rule.ForeColor.Value;
                rule.BackColor = rule.ForeColor = null;
                var editor = control as DataEditor;
                // The border is reset to SystemColors.ControlDark, not to any colour the editor
                // had before marking.
                if (editor != null) editor.BorderColor = SystemColors.ControlDark;
            }
        }

        private Rules GetRules(Control control)
        {
            Rules rule;
            if (!rules.TryGetValue(control, out rule))
            {
                rules.Add(control, rule = new Rules());
            }
            return rule;
        }
    }
}
