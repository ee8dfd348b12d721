/*
 * Hosts one child editor inside a bordered user control and swaps it whenever Style changes: a
 * drop-down-list ComboBox for the list styles, a CheckBox for the check box style, and a
 * borderless TextBox for every other style, with a flat ellipsis button docked on the right for
 * some styles. Settings such as read-only, max length, casing, password char, list members and
 * colors live in fields, so CreateEditor can reapply them to each new editor. Text and Value
 * convert between the editor's state and string or typed forms. Combo and check box changes, and
 * each keystroke in non-date text boxes, are raised as this control's TextChanged. Date styles
 * raise it only when a date is committed. The ellipsis button opens a calendar drop-down, raises
 * EllipsisClick, or opens a modal selector list built from ListDataSource.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Fenrazo.Applications.Framework
{
    /// <summary>
    /// ListEditor and DropDownList get a ComboBox; CheckBoxEditor gets a CheckBox; Memo gets a
    /// multiline TextBox; all others get a single-line TextBox. ShortDate, Date, DateEditor and
    /// DateTextBox are the date styles, and EllipsisEdit, ButtonEditor, Date and DateEditor get the
    /// ellipsis button.
    /// </summary>
    public enum DataEditorStyle
    {
        TextBox,
        EllipsisEdit,
        ButtonEditor,
        Memo,
        ShortDate,
        Date,
        DateEditor,
        DateTextBox,
        ListEditor,
        DropDownList,
        CheckBoxEditor
    }

    /// <summary>
    /// A data entry control whose editor follows <see cref="Style"/>: text (with an optional
    /// ellipsis button and selector list), date, list or check box. Value is typed: DateTime for
    /// the date styles, the value member for lists, bool for the check box.
    /// </summary>
    public class DataEditor : UserControl
    {
        private DataEditorStyle style;
        private Control editor;
        private Button ellipsisButton;
        private object listDataSource;
        private string listDisplayMember;
        private string listValueMember;
        private bool readOnly;
        /// <summary>
        /// Starts at 32767, the WinForms TextBox default, so a new editor is not limited more than
        /// a plain text box.
        /// </summary>
        private int maxLength = 32767;
        private char passwordChar;
        private CharacterCasing characterCasing = CharacterCasing.Normal;
        /// <summary>
        /// Set by the editor's Enter and Leave handlers; it selects the edit colors in ApplyColors
        /// and the edit border color in OnPaint.
        /// </summary>
        private bool focused;
        /// <summary>
        /// The date text last reported through TextChanged; CommitDate compares against it so
        /// leaving the editor or pressing Enter without a change raises nothing.
        /// </summary>
        private string committedDate;

        public DataEditor()
        {
            // Assigning BackColor and ForeColor here runs ApplyColors, which does nothing yet
            // because editor stays null until CreateEditor at the end.
            Padding = new Padding(1);
            BorderColor = SystemColors.ControlDark;
            EditBackColor = SystemColors.Window;
            EditBorderColor = SystemColors.Highlight;
            EditForeColor = SystemColors.WindowText;
            DisabledBackColor = SystemColors.Control;
            DisabledForeColor = SystemColors.GrayText;
            HighlightBackColor = SystemColors.Highlight;
            HighlightForeColor = SystemColors.HighlightText;
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            AllowFilter = true;
            AutoSort = true;
            Size = new Size(150, 22);
            CreateEditor();
        }

        /// <summary>
        /// Only raised for non-date styles and when not read-only; when a handler is attached it
        /// takes precedence over the built-in selector list.
        /// </summary>
        public event EventHandler EllipsisClick;

        #region Appearance

        /// <summary>
        /// Changing a color does not update the editor by itself; ApplyColors and OnPaint read
        /// these on the next focus change, Enabled, BackColor or ForeColor change.
        /// </summary>
        public Color BorderColor { get; set; }
        public Color EditBackColor { get; set; }
        public Color EditBorderColor { get; set; }
        public Color EditForeColor { get; set; }
        public Color DisabledBackColor { get; set; }
        public Color DisabledForeColor { get; set; }
        public Color HighlightBackColor { get; set; }
        public Color HighlightForeColor { get; set; }

        #endregion

        #region Behaviour

        [DefaultValue(DataEditorStyle.TextBox)]
        public DataEditorStyle Style
        {
            get { return style; }
            // The old text is read before the switch and written into the new editor, so it
            // survives the change. For example, "True" in a text box checks the new check box, and
            // a list style selects the item whose display text matches exactly, or clears the
            // selection.
            set
            {
                if (style == value) return;
                var text = Text;
                style = value;
                CreateEditor();
                Text = text;
            }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            // A TextBox editor becomes read-only; a combo or check box editor is disabled instead.
            // In both cases the ellipsis button is disabled.
            set
            {
                readOnly = value;
                ApplyEditorSettings();
            }
        }

        public int MaxLength
        {
            get { return maxLength; }
            set
            {
                maxLength = value;
                ApplyEditorSettings();
            }
        }

        public char PasswordChar
        {
            get { return passwordChar; }
            set
            {
                passwordChar = value;
                ApplyEditorSettings();
            }
        }

        public CharacterCasing CharacterCasing
        {
            get { return characterCasing; }
            set
            {
                characterCasing = value;
                ApplyEditorSettings();
            }
        }

        /// <summary>
        /// Shows a filter box in the selector list.
        /// </summary>
        public bool AllowFilter { get; set; }

        /// <summary>
        /// Sorts the selector list by its display text.
        /// </summary>
        public bool AutoSort { get; set; }

        public string SelectorText { get; set; }

        public string ListColumnCaption { get; set; }

        #endregion

        #region List

        public object ListDataSource
        {
            get { return listDataSource; }
            // Bound only when the editor is a ComboBox; for text styles the source is only read by
            // DisplaySelector, ListSelectedItem and ListSelectedIndex.
            set
            {
                listDataSource = value;
                BindList();
            }
        }

        public string ListDisplayMember
        {
            get { return listDisplayMember; }
            set
            {
                listDisplayMember = value;
                BindList();
            }
        }

        public string ListValueMember
        {
            get { return listValueMember; }
            set
            {
                listValueMember = value;
                BindList();
            }
        }

        /// <summary>
        /// The items of a list style editor without data source.
        /// </summary>
        public ComboBox.ObjectCollection ListItems
        {
            // Null for every style whose editor is not a ComboBox.
            get { return (editor as ComboBox)?.Items; }
        }

        /// <summary>
        /// The selected list item (for the text styles, the item whose value is the text).
        /// </summary>
        public object ListSelectedItem
        {
            get
            {
                var comboBox = editor as ComboBox;
                if (comboBox != null) return comboBox.SelectedItem;
                // Text styles compare each row's value member, as a string, with Text. A row whose
                // member is 5 matches the text "5". With no value member, GetMember returns the
                // row itself, so the row's string form is compared.
                return GetListRows().FirstOrDefault(item => Equals(Convert.ToString(GetMember(item, listValueMember)), Text));
            }
        }

        public int ListSelectedIndex
        {
            // For text styles the index counts rows in source order, not the AutoSort order of the
            // selector; an index outside the rows clears the text.
            set
            {
                var comboBox = editor as ComboBox;
                if (comboBox != null)
                {
                    comboBox.SelectedIndex = value;
                    return;
                }
                var rows = GetListRows().ToList();
                Text = value >= 0 && value < rows.Count ? Convert.ToString(GetMember(rows[value], listValueMember)) : string.Empty;
            }
        }

        #endregion

        #region Value

        public override string Text
        {
            // Falls back to base.Text while no editor exists yet; a check box reads as "True" or
            // "False".
            get { return editor == null ? base.Text : editor is CheckBox ? ((CheckBox)editor).Checked.ToString() : editor.Text; }
            set
            {
                var comboBox = editor as ComboBox;
                if (comboBox != null)
                {
                    // Matches the display text exactly; when nothing matches, the index is -1 and
                    // the selection is cleared.
                    var index = comboBox.FindStringExact(value ?? string.Empty);
                    comboBox.SelectedIndex = index;
                    return;
                }
                var checkBox = editor as CheckBox;
                if (checkBox != null)
                {
                    bool isChecked;
                    // Only text that bool.TryParse reads as true, in any letter case, checks the
                    // box; null or other text unchecks it.
                    checkBox.Checked = bool.TryParse(value, out isChecked) && isChecked;
                    return;
                }
                if (editor != null) editor.Text = value;
            }
        }

        /// <summary>
        /// The typed value: DateTime for dates, the value member of lists, bool for the check box,
        /// the text otherwise; null when empty.
        /// </summary>
        public object Value
        {
            get
            {
                if (IsDateStyle)
                {
                    DateTime date;
                    // Parses the editor's current text in the current culture, so uncommitted
                    // typing is seen too. Only the date part is returned, and text that does not
                    // parse gives null.
                    return DateTime.TryParse(editor.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? (object)date.Date : null;
                }
                var comboBox = editor as ComboBox;
                if (comboBox != null)
                {
                    // A bound list with a value member yields SelectedValue; an unbound list or
                    // one without a value member yields the item itself.
                    return listDataSource != null && !string.IsNullOrEmpty(listValueMember) ? comboBox.SelectedValue : comboBox.SelectedItem;
                }
                var checkBox = editor as CheckBox;
                if (checkBox != null) return checkBox.Checked;
                return string.IsNullOrEmpty(editor.Text) ? null : editor.Text;
            }
            set
            {
                if (IsDateStyle)
                {
                    // Writes the short date form and also records it as committed, so the next
                    // Leave or Enter does not raise TextChanged a second time. The date TextBox
                    // does not forward its own TextChanged, so it is raised here.
                    editor.Text = committedDate = value == null ? string.Empty : Convert.ToDateTime(value).ToString("d", CultureInfo.CurrentCulture);
                    OnTextChanged(EventArgs.Empty);
                    return;
                }
                var comboBox = editor as ComboBox;
                if (comboBox != null)
                {
                    if (listDataSource != null && !string.IsNullOrEmpty(listValueMember)) comboBox.SelectedValue = value;
                    else comboBox.SelectedItem = value;
                    return;
                }
                var checkBox = editor as CheckBox;
                if (checkBox != null)
                {
                    checkBox.Checked = value is bool && (bool)value;
                    return;
                }
                // Convert.ToString turns null into an empty string, which Value then reads back as
                // null.
                editor.Text = Convert.ToString(value);
            }
        }

        public bool HasValue
        {
            // An empty string counts as no value; a check box always has a value because its Value
            // is a bool.
            get { return Value != null && !(Value is string && ((string)Value).Length == 0); }
        }

        #endregion

        /// <summary>
        /// Opens the selector list; the chosen item's value member becomes the text.
        /// </summary>
        public void DisplaySelector()
        {
            // Rows come from an IListSource's list, an enumerable source, or the combo items, in
            // that order of preference.
            var rows = GetListRows().ToList();
            if (AutoSort)
            {
                // Sorted by display text, ignoring case, under the current culture.
                rows = rows.OrderBy(row => Convert.ToString(GetMember(row, listDisplayMember)), StringComparer.CurrentCultureIgnoreCase).ToList();
            }
            using (var selector = new Form())
            {
                selector.Text = SelectorText;
                selector.StartPosition = FormStartPosition.CenterParent;
                selector.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                selector.ShowInTaskbar = false;
                // The dialog is at least 320 pixels wide, even for a narrow editor.
                selector.Size = new Size(Math.Max(Width, 320), 260);
                var list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BackColor = EditBackColor, ForeColor = EditForeColor };
                var caption = new Label { Dock = DockStyle.Top, Text = ListColumnCaption, Height = 20 };
                var filter = new TextBox { Dock = DockStyle.Top, Visible = AllowFilter };
                // Rebuilds the list on every filter change. An empty filter keeps all rows,
                // because IndexOf of an empty string is 0. The first item is selected only by the
                // initial fill, not after refills.
                Action fill = () =>
                {
                    list.Items.Clear();
                    foreach (var row in rows.Where(r => Convert.ToString(GetMember(r, listDisplayMember)).IndexOf(filter.Text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    {
                        list.Items.Add(new SelectorItem(row, Convert.ToString(GetMember(row, listDisplayMember))));
                    }
                };
                filter.TextChanged += (sender, e) => fill();
                fill();
                if (list.Items.Count > 0) list.SelectedIndex = 0;
                list.DoubleClick += (sender, e) => selector.DialogResult = DialogResult.OK;
                var ok = new Button { Text = Properties.Resources.ButtonOK, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                // The list is added first, so it is docked last and fills the space left by the
                // button, filter box and caption.
                selector.Controls.Add(list);
                selector.Controls.Add(filter);
                selector.Controls.Add(caption);
                selector.Controls.Add(ok);
                selector.AcceptButton = ok;
                if (selector.ShowDialog(FindForm()) == DialogResult.OK && list.SelectedItem != null)
                {
                    // The chosen row's value member, as a string, goes through the Text setter, so
                    // it is handled according to the current editor type.
                    Text = Convert.ToString(GetMember(((SelectorItem)list.SelectedItem).Row, listValueMember));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is drawn over the one-pixel padding, in the edit color while the editor
            // has focus.
            using (var pen = new Pen(focused ? EditBorderColor : BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ApplyColors();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            ApplyColors();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            ApplyColors();
        }

        private bool IsDateStyle
        {
            get { return style == DataEditorStyle.ShortDate || style == DataEditorStyle.Date || style == DataEditorStyle.DateEditor || style == DataEditorStyle.DateTextBox; }
        }

        /// <summary>
        /// Disposes the current editor and button before building new ones, so the event handlers
        /// on the old controls go with them.
        /// </summary>
        private void CreateEditor()
        {
            if (editor != null)
            {
                Controls.Remove(editor);
                editor.Dispose();
            }
            if (ellipsisButton != null)
            {
                Controls.Remove(ellipsisButton);
                ellipsisButton.Dispose();
                ellipsisButton = null;
            }

            switch (style)
            {
                case DataEditorStyle.ListEditor:
                case DataEditorStyle.DropDownList:
                    var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat };
                    // Selection changes of the combo and check box are reported as this control's
                    // TextChanged.
                    comboBox.SelectedIndexChanged += (sender, e) => OnTextChanged(EventArgs.Empty);
                    editor = comboBox;
                    break;
                case DataEditorStyle.CheckBoxEditor:
                    var checkBox = new CheckBox();
                    checkBox.CheckedChanged += (sender, e) => OnTextChanged(EventArgs.Empty);
                    editor = checkBox;
                    break;
                default:
                    var textBox = new TextBox { BorderStyle = BorderStyle.None, Multiline = style == DataEditorStyle.Memo };
                    if (style == DataEditorStyle.Memo) textBox.ScrollBars = ScrollBars.Vertical;
                    if (IsDateStyle)
                    {
                        // A date is taken when it is complete: on leaving the editor or on Enter.
                        textBox.Leave += (sender, e) => CommitDate();
                        textBox.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) CommitDate(); };
                    }
                    else
                    {
                        // Non-date text boxes report every keystroke; date text boxes report only
                        // through CommitDate.
                        textBox.TextChanged += (sender, e) => OnTextChanged(EventArgs.Empty);
                    }
                    editor = textBox;
                    break;
            }
            editor.Dock = DockStyle.Fill;
            editor.Enter += (sender, e) => { focused = true; ApplyColors(); };
            editor.Leave += (sender, e) => { focused = false; ApplyColors(); };

            // ShortDate and DateTextBox are date styles without a button, so their calendar cannot
            // be opened.
            if (style == DataEditorStyle.EllipsisEdit || style == DataEditorStyle.ButtonEditor || style == DataEditorStyle.Date || style == DataEditorStyle.DateEditor)
            {
                ellipsisButton = new Button { Text = "...", Dock = DockStyle.Right, Width = 22, FlatStyle = FlatStyle.Flat, TabStop = false };
                ellipsisButton.FlatAppearance.BorderSize = 0;
                ellipsisButton.Click += OnEllipsisButtonClick;
                Controls.Add(ellipsisButton);
            }
            Controls.Add(editor);
            // Bringing the editor to the front makes it dock after the button, so the Fill editor
            // takes the width left beside it.
            editor.BringToFront();
            // The new editor gets the stored list binding, editor settings and colors, which keeps
            // them across Style changes.
            BindList();
            ApplyEditorSettings();
            ApplyColors();
        }

        /// <summary>
        /// Takes the typed date; TextChanged is raised only when it differs from the last one.
        /// </summary>
        private void CommitDate()
        {
            // Text that parses is rewritten in short date form. Text that does not parse stays as
            // typed and is still committed when it differs from the last committed text.
            var date = Value;
            if (date != null)
            {
                editor.Text = ((DateTime)date).ToString("d", CultureInfo.CurrentCulture);
            }
            if (editor.Text != committedDate)
            {
                committedDate = editor.Text;
                OnTextChanged(EventArgs.Empty);
            }
        }

        private void OnEllipsisButtonClick(object sender, EventArgs e)
        {
            // Read-only blocks every action. Otherwise date styles open the calendar, then an
            // EllipsisClick handler is tried, and the selector opens only when a data source is
            // set.
            if (readOnly) return;
            if (IsDateStyle)
            {
                ShowCalendar();
            }
            else if (EllipsisClick != null)
            {
                EllipsisClick(this, e);
            }
            else if (listDataSource != null)
            {
                DisplaySelector();
            }
        }

        private void ShowCalendar()
        {
            // The calendar starts on the current date value, if any, and drops down from the
            // bottom-left corner of the control.
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (HasValue) calendar.SetDate((DateTime)Value);
            var host = new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty };
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            calendar.DateSelected += (sender, e) =>
            {
                dropDown.Close();
                Value = e.Start;
                OnTextChanged(EventArgs.Empty);
            };
            dropDown.Show(this, new Point(0, Height));
        }

        private void BindList()
        {
            var comboBox = editor as ComboBox;
            // Nothing is bound for text or check box editors, or while no source is set.
            if (comboBox == null || listDataSource == null) return;
            // Members are set before DataSource; a null member becomes an empty string, so the
            // combo uses each item itself.
            comboBox.DisplayMember = listDisplayMember ?? string.Empty;
            comboBox.ValueMember = listValueMember ?? string.Empty;
            comboBox.DataSource = listDataSource;
        }

        private void ApplyEditorSettings()
        {
            var textBox = editor as TextBox;
            if (textBox != null)
            {
                textBox.ReadOnly = readOnly;
                textBox.MaxLength = maxLength;
                textBox.PasswordChar = passwordChar;
                textBox.CharacterCasing = characterCasing;
            }
            else if (editor != null)
            {
                editor.Enabled = !readOnly;
            }
            if (ellipsisButton != null) ellipsisButton.Enabled = !readOnly;
        }

        private void ApplyColors()
        {
            if (editor == null) return;
            // Disabled colors win over focus colors, and focus colors win over the control's own
            // BackColor and ForeColor.
            editor.BackColor = !Enabled ? DisabledBackColor : focused ? EditBackColor : BackColor;
            editor.ForeColor = !Enabled ? DisabledForeColor : focused ? EditForeColor : ForeColor;
            Invalidate();
        }

        private IEnumerable GetListRowsCore()
        {
            var source = listDataSource;
            var listSource = source as IListSource;
            // An IListSource, such as a DataTable, is enumerated through its list; without a
            // source, the combo items are used, else an empty array.
            if (listSource != null) return listSource.GetList();
            return source as IEnumerable ?? (IEnumerable)(editor as ComboBox)?.Items ?? new object[0];
        }

        private System.Collections.Generic.IEnumerable<object> GetListRows()
        {
            return GetListRowsCore().Cast<object>();
        }

        /// <summary>
        /// Looks the member up by name ignoring case; when the member is empty or not found, the
        /// row itself is returned.
        /// </summary>
        private static object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? row : property.GetValue(row);
        }

        /// <summary>
        /// Pairs a row with its display text; the ListBox shows the item's ToString, so the text is
        /// what appears in the list.
        /// </summary>
        private sealed class SelectorItem
        {
            public SelectorItem(object row, string text)
            {
                Row = row;
                Text = text;
            }

            public object Row { get; private set; }

            public string Text { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
