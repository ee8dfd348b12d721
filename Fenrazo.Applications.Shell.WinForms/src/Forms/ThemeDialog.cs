/*
 * Runs a theme picker dialog whose sample controls show the chosen colors before they are kept.
 * The constructor builds and localizes the controls, fills the sample drop-down and paints the
 * dialog. Load fills the theme list, selects the current theme and seeds
 * Settings.Default.CurrentThemeColor. Each new pick in the theme editor overwrites that working
 * value and repaints the dialog. FormClosed then copies the working value to UserThemeColor on
 * Apply and resets it to 0. While the dialog is open, CurrentThemeColor is state shared by these
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using Fenrazo.Applications.Shell.WinForms.Themes;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.WinForms.Properties;
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.WinForms.Forms
{
    public class ThemeDialog : Form
    {
        public ThemeDialog()
        {
            // InitializeComponent creates every control field, and LocalizeComponent and
            // LoadDataLists dereference those fields, so it has to run first or they fail with
            // null references.
            InitializeComponent();
            LocalizeComponent();
            LoadDataLists();
            // Runs after the controls are built and localized. The theme list itself is filled
            // later, in Load.
            this.ApplyThemeColors();
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with Resources strings. A control added in the
        /// designer keeps its literal text until it is given a line here.
        /// </summary>
        private void LocalizeComponent()
        {
            Text = Resources.ThemeColorsFormText;

            labelTheme.Text = Resources.ThemeColorsLabelThemeText;
            buttonApply.Text = Resources.ThemeColorsButtonApplyText;
            buttonCancel.Text = Resources.ThemeColorsButtonCancelText;

            groupBox.Text = Resources.ThemeColorsGroupBoxText;
            labelEditEnabled.Text = Resources.ThemeColorsLabelEditEnabledText;
            labelReadOnly.Text = Resources.ThemeColorsLabelReadOnlyText;
            labelDisabled.Text = Resources.ThemeColorsLabelDisabledText;
            labelSelector.Text = Resources.ThemeColorsLabelSelectorText;
            labelDatePicker.Text = Resources.ThemeColorsLabelDatePickerText;
            labelDropDown.Text = Resources.ThemeColorsLabelDropDownText;

            tabPage1.Text = Resources.ThemeColorsTabPage1Text;
            labelMultiline.Text = Resources.ThemeColorsLabelMultilineText;
            labelCheckBox.Text = Resources.ThemeColorsLabelCheckBoxText;
            labelDisabled1.Text = Resources.ThemeColorsLabelDisabled1Text;
            labelDisabled2.Text = Resources.ThemeColorsLabelDisabled2Text;

            tabPage2.Text = Resources.ThemeColorsTabPage2Text;

            buttonTest.Text = Resources.ThemeColorsButtonTestText;
            radioBox1.Text = Resources.ThemeColorsRadioBox1Text;
            radioBox2.Text = Resources.ThemeColorsRadioBox2Text;
            checkBox1.Text = Resources.ThemeColorsCheckBox1Text;
            checkBox2.Text = Resources.ThemeColorsCheckBox2Text;
            labelCommon.Text = Resources.ThemeColorsLabelCommonText;
        }

        /// <summary>
        /// Fills the sample drop-down from a two-row in-memory table. Descriptions are upper-cased
        /// with the invariant culture, so the result does not depend on the user's locale.
        /// </summary>
        private void LoadDataLists()
        {
            // Locale follows the application culture so the table sorts and compares like the rest
            // of the application.
            DataTable options = new DataTable() { Locale = Configuration.ApplicationCultureInfo };

            // ListDisplayMember and ListValueMember below name these columns by string, so a
            // column cannot be renamed without changing those two strings.
            options.Columns.Add("CODE", typeof(int));
            options.Columns.Add("DESCRIPTION", typeof(string));

            DataRow row;

            row = options.NewRow();
            row["CODE"] = 0;
            row["DESCRIPTION"] = Resources.DropDownOption1.ToUpperInvariant();
            options.Rows.Add(row);

            row = options.NewRow();
            row["CODE"] = 1;
            row["DESCRIPTION"] =  Resources.DropDownOption2.ToUpperInvariant();
            options.Rows.Add(row);

            // Rows are shown by DESCRIPTION, while the value read back is the int CODE (0 or 1).
            editDropDown.ListDataSource = options;
            editDropDown.ListDisplayMember = "DESCRIPTION";
            editDropDown.ListValueMember = "CODE"; 
        }

        private void ThemeDialog_Load(object sender, EventArgs e)
        {
            // Names are listed upper-cased, so the lookup in editorTheme_TextChanged receives the
            // upper-cased form.
            editorTheme.ListItems.AddRange(this.AvailableThemes().Select(t => t.Name.ToUpperInvariant()).ToArray());
            // The id flows two ways: to the editor text through ThemeNameById, and into the
            // working setting below.
            int themeId = this.CurrentTheme();

            editorTheme.Text = this.ThemeNameById(themeId);
            // Seeds the working value with the starting theme, so Apply without a new pick
            // compares that id to UserThemeColor rather than a stale value.
            Settings.Default.CurrentThemeColor = themeId; 
        }

        /// <summary>
        /// The handler is wired in InitializeComponent. DialogResult is OK when Apply closes the
        /// form (its DialogResult is OK and it is the AcceptButton, so Enter does the same). It is
        /// Cancel through buttonCancel or Esc.
        /// </summary>
        private void ThemeDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Read the working id before it is reset to 0 below; swapping these two lines would
            // make Apply store 0. The working value is reset on every close, whatever the result.
            int themeId = Settings.Default.CurrentThemeColor;
            Settings.Default.CurrentThemeColor = 0;
            // Only Apply (DialogResult.OK) writes UserThemeColor, and only when it differs, so
            // Save runs just for a real change. Cancel or the close box leave the stored theme
            // untouched.
            if (this.DialogResult == DialogResult.OK && Settings.Default.UserThemeColor != themeId)
            {
                Settings.Default.UserThemeColor = themeId;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// The handler is wired to editorTheme.TextChanged in InitializeComponent. It maps the
        /// selected name back to an id through ThemeIdByName.
        /// </summary>
        private void editorTheme_TextChanged(object sender, EventArgs e)
        {
            // ListSelectedItem is cast with "as", so a non-string or missing selection passes
            // null. A null id changes neither the working value nor the preview.
            int? themeId = this.ThemeIdByName(editorTheme.ListSelectedItem as string);

            if(themeId != null)
            {
                Settings.Default.CurrentThemeColor = themeId.Value;
                // Repaints the dialog with the picked theme for a live preview. The stored user
                // theme changes only on close.
                this.ApplyThemeColors(themeId);
            }
        }

        /// <summary>
        /// Shows a sample information or error message, chosen by whichever of the two radio
        /// buttons is checked.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)

        {
            // radioBox1 starts checked. With neither radio checked the button does nothing.
            if (this.radioBox1.Checked)
            {
                Messages.ShowInfo(Resources.MessageTestButtonInfo);
                return;
            }
            if (this.radioBox2.Checked)
            {
                // The exception is only passed to the error display and is never thrown.
                Messages.ShowError(Resources.MessageTestButtonError, new Exception(Resources.MessageTestButtonError));
                return;
            }

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// dataValidator is given this container when it is constructed in InitializeComponent, so
        /// Dispose reaches it through components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran. The check also lets a
            // second Dispose call pass without touching it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also sets the Apply and Cancel dialog results and the Accept/Cancel
        /// buttons that FormClosed relies on, and wires the Load, FormClosed, TextChanged and Click
        /// handlers. Text values set here are replaced by LocalizeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.radioBox1 = new System.Windows.Forms.RadioButton();
            this.radioBox2 = new System.Windows.Forms.RadioButton();
            this.labelCommon = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.editDisabled = new Fenrazo.Applications.Framework.DataEditor();
            this.labelDisabled = new Fenrazo.Applications.Framework.DataLabel();
            this.editDropDown = new Fenrazo.Applications.Framework.DataEditor();
            this.labelDropDown = new Fenrazo.Applications.Framework.DataLabel();
            this.editReadOnly = new Fenrazo.Applications.Framework.DataEditor();
            this.labelEditEnabled = new Fenrazo.Applications.Framework.DataLabel();
            this.editEditEnabled = new Fenrazo.Applications.Framework.DataEditor();
            this.labelReadOnly = new Fenrazo.Applications.Framework.DataLabel();
            this.editSelector = new Fenrazo.Applications.Framework.DataEditor();
            this.labelSelector = new Fenrazo.Applications.Framework.DataLabel();
            this.editDatePicker = new Fenrazo.Applications.Framework.DataEditor();
            this.labelDatePicker = new Fenrazo.Applications.Framework.DataLabel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.editDisabled2 = new Fenrazo.Applications.Framework.DataEditor();
            this.labelDisabled2 = new Fenrazo.Applications.Framework.DataLabel();
            this.editDisabled1 = new Fenrazo.Applications.Framework.DataEditor();
            this.labelDisabled1 = new Fenrazo.Applications.Framework.DataLabel();
            this.editCheckBox = new Fenrazo.Applications.Framework.DataEditor();
            this.labelCheckBox = new Fenrazo.Applications.Framework.DataLabel();
            this.editMultiline = new Fenrazo.Applications.Framework.DataEditor();
            this.labelMultiline = new Fenrazo.Applications.Framework.DataLabel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gridControlSample = new Fenrazo.Applications.Framework.GridControl();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textboxPlain = new System.Windows.Forms.TextBox();
            this.footer = new Fenrazo.Applications.Framework.Footer();
            this.labelTheme = new Fenrazo.Applications.Framework.DataLabel();
            this.editorTheme = new Fenrazo.Applications.Framework.DataEditor();
            this.banner = new Fenrazo.Applications.Framework.Banner();
            this.dataValidator = new Fenrazo.Applications.Framework.DataValidator(this.components);
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSample)).BeginInit();
            this.footer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataValidator)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(252, 351);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(75, 20);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "Check 1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // radioBox1
            // 
            this.radioBox1.AutoSize = true;
            this.radioBox1.Checked = true;
            this.radioBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBox1.Location = new System.Drawing.Point(105, 350);
            this.radioBox1.Name = "radioBox1";
            this.radioBox1.Size = new System.Drawing.Size(47, 20);
            this.radioBox1.TabIndex = 3;
            this.radioBox1.TabStop = true;
            this.radioBox1.Text = "Info";
            this.radioBox1.UseVisualStyleBackColor = true;
            // 
            // radioBox2
            // 
            this.radioBox2.AutoSize = true;
            this.radioBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBox2.Location = new System.Drawing.Point(158, 350);
            this.radioBox2.Name = "radioBox2";
            this.radioBox2.Size = new System.Drawing.Size(55, 20);
            this.radioBox2.TabIndex = 4;
            this.radioBox2.Text = "Error";
            this.radioBox2.UseVisualStyleBackColor = true;
            // 
            // labelCommon
            // 
            this.labelCommon.AutoSize = true;
            this.labelCommon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCommon.Location = new System.Drawing.Point(414, 350);
            this.labelCommon.Name = "labelCommon";
            this.labelCommon.Size = new System.Drawing.Size(100, 16);
            this.labelCommon.TabIndex = 7;
            this.labelCommon.Text = "Common Editor";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.editDisabled);
            this.groupBox.Controls.Add(this.labelDisabled);
            this.groupBox.Controls.Add(this.editDropDown);
            this.groupBox.Controls.Add(this.labelDropDown);
            this.groupBox.Controls.Add(this.editReadOnly);
            this.groupBox.Controls.Add(this.labelEditEnabled);
            this.groupBox.Controls.Add(this.editEditEnabled);
            this.groupBox.Controls.Add(this.labelReadOnly);
            this.groupBox.Controls.Add(this.editSelector);
            this.groupBox.Controls.Add(this.labelSelector);
            this.groupBox.Controls.Add(this.editDatePicker);
            this.groupBox.Controls.Add(this.labelDatePicker);
            this.groupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox.Location = new System.Drawing.Point(12, 73);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(600, 108);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Group Box";
            // 
            // editDisabled
            // 
            this.editDisabled.Enabled = false;
            this.dataValidator.SetLabel(this.editDisabled, this.labelDisabled);
            this.editDisabled.Location = new System.Drawing.Point(119, 79);
            this.editDisabled.Name = "editDisabled";
            this.editDisabled.Size = new System.Drawing.Size(174, 22);
            this.editDisabled.TabIndex = 11;
            this.editDisabled.Text = "DISABLED";
            // 
            // labelDisabled
            // 
            this.labelDisabled.Location = new System.Drawing.Point(7, 79);
            this.labelDisabled.Name = "labelDisabled";
            this.labelDisabled.Size = new System.Drawing.Size(107, 20);
            this.labelDisabled.TabIndex = 10;
            this.labelDisabled.Text = "Edit Disabled";
            // 
            // editDropDown
            // 
            this.dataValidator.SetLabel(this.editDropDown, this.labelDropDown);
            this.editDropDown.Location = new System.Drawing.Point(397, 77);
            this.editDropDown.Name = "editDropDown";
            this.editDropDown.Size = new System.Drawing.Size(197, 22);
            this.editDropDown.Style = Fenrazo.Applications.Framework.DataEditorStyle.ListEditor;
            this.editDropDown.TabIndex = 9;
            // 
            // labelDropDown
            // 
            this.labelDropDown.AutoSize = true;
            this.labelDropDown.Location = new System.Drawing.Point(299, 77);
            this.labelDropDown.Name = "labelDropDown";
            this.labelDropDown.Size = new System.Drawing.Size(75, 16);
            this.labelDropDown.TabIndex = 8;
            this.labelDropDown.Text = "Drop Down";
            // 
            // editReadOnly
            // 
            this.dataValidator.SetLabel(this.editReadOnly, this.labelReadOnly);
            this.editReadOnly.Location = new System.Drawing.Point(119, 51);
            this.editReadOnly.Name = "editReadOnly";
            this.editReadOnly.ReadOnly = true;
            this.editReadOnly.Size = new System.Drawing.Size(174, 22);
            this.editReadOnly.TabIndex = 3;
            this.editReadOnly.Text = "READ ONLY";
            // 
            // labelEditEnabled
            // 
            this.labelEditEnabled.Location = new System.Drawing.Point(6, 21);
            this.labelEditEnabled.Name = "labelEditEnabled";
            this.labelEditEnabled.Required = true;
            this.labelEditEnabled.Size = new System.Drawing.Size(107, 22);
            this.labelEditEnabled.TabIndex = 0;
            this.labelEditEnabled.Text = "Edit Enabled";
            // 
            // editEditEnabled
            // 
            this.dataValidator.SetLabel(this.editEditEnabled, this.labelEditEnabled);
            this.editEditEnabled.Location = new System.Drawing.Point(119, 21);
            this.dataValidator.SetMaxLength(this.editEditEnabled, 10);
            this.dataValidator.SetMinLength(this.editEditEnabled, 5);
            this.editEditEnabled.Name = "editEditEnabled";
            this.dataValidator.SetRequired(this.editEditEnabled, true);
            this.editEditEnabled.Size = new System.Drawing.Size(174, 22);
            this.editEditEnabled.TabIndex = 1;
            this.editEditEnabled.Text = "ACTIVE";
            // 
            // labelReadOnly
            // 
            this.labelReadOnly.Location = new System.Drawing.Point(6, 51);
            this.labelReadOnly.Name = "labelReadOnly";
            this.labelReadOnly.Size = new System.Drawing.Size(107, 20);
            this.labelReadOnly.TabIndex = 2;
            this.labelReadOnly.Text = "Edit Read Only";
            // 
            // editSelector
            // 
            this.dataValidator.SetLabel(this.editSelector, this.labelSelector);
            this.editSelector.Location = new System.Drawing.Point(397, 21);
            this.editSelector.Name = "editSelector";
            this.editSelector.Size = new System.Drawing.Size(197, 22);
            this.editSelector.Style = Fenrazo.Applications.Framework.DataEditorStyle.ButtonEditor;
            this.editSelector.TabIndex = 5;
            this.editSelector.Text = "SELECT";
            // 
            // labelSelector
            // 
            this.labelSelector.AutoSize = true;
            this.labelSelector.Location = new System.Drawing.Point(299, 21);
            this.labelSelector.Name = "labelSelector";
            this.labelSelector.Size = new System.Drawing.Size(81, 16);
            this.labelSelector.TabIndex = 4;
            this.labelSelector.Text = "List Selector";
            // 
            // editDatePicker
            // 
            this.dataValidator.SetLabel(this.editDatePicker, this.labelDatePicker);
            this.editDatePicker.Location = new System.Drawing.Point(397, 49);
            this.editDatePicker.Name = "editDatePicker";
            this.editDatePicker.Size = new System.Drawing.Size(197, 22);
            this.editDatePicker.Style = Fenrazo.Applications.Framework.DataEditorStyle.DateEditor;
            this.editDatePicker.TabIndex = 7;
            this.editDatePicker.Text = "01/01/2020";
            // 
            // labelDatePicker
            // 
            this.labelDatePicker.AutoSize = true;
            this.labelDatePicker.Location = new System.Drawing.Point(299, 49);
            this.labelDatePicker.Name = "labelDatePicker";
            this.labelDatePicker.Size = new System.Drawing.Size(78, 16);
            this.labelDatePicker.TabIndex = 6;
            this.labelDatePicker.Text = "Date Picker";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.Location = new System.Drawing.Point(12, 187);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(600, 151);
            this.tabControl.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.editDisabled2);
            this.tabPage1.Controls.Add(this.labelDisabled2);
            this.tabPage1.Controls.Add(this.editDisabled1);
            this.tabPage1.Controls.Add(this.labelDisabled1);
            this.tabPage1.Controls.Add(this.editCheckBox);
            this.tabPage1.Controls.Add(this.labelCheckBox);
            this.tabPage1.Controls.Add(this.editMultiline);
            this.tabPage1.Controls.Add(this.labelMultiline);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(592, 122);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "First Tab";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // editDisabled2
            // 
            this.editDisabled2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editDisabled2.Enabled = false;
            this.dataValidator.SetLabel(this.editDisabled2, this.labelDisabled2);
            this.editDisabled2.Location = new System.Drawing.Point(487, 94);
            this.editDisabled2.Name = "editDisabled2";
            this.editDisabled2.Size = new System.Drawing.Size(100, 22);
            this.editDisabled2.Style = Fenrazo.Applications.Framework.DataEditorStyle.ListEditor;
            this.editDisabled2.TabIndex = 7;
            // 
            // labelDisabled2
            // 
            this.labelDisabled2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelDisabled2.Enabled = false;
            this.labelDisabled2.Location = new System.Drawing.Point(379, 94);
            this.labelDisabled2.Name = "labelDisabled2";
            this.labelDisabled2.Size = new System.Drawing.Size(102, 22);
            this.labelDisabled2.TabIndex = 6;
            this.labelDisabled2.Text = "Disabled 2";
            // 
            // editDisabled1
            // 
            this.editDisabled1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editDisabled1.Enabled = false;
            this.dataValidator.SetLabel(this.editDisabled1, this.labelDisabled1);
            this.editDisabled1.Location = new System.Drawing.Point(273, 94);
            this.editDisabled1.Name = "editDisabled1";
            this.editDisabled1.Size = new System.Drawing.Size(100, 22);
            this.editDisabled1.Style = Fenrazo.Applications.Framework.DataEditorStyle.ButtonEditor;
            this.editDisabled1.TabIndex = 5;
            // 
            // labelDisabled1
            // 
            this.labelDisabled1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelDisabled1.Enabled = false;
            this.labelDisabled1.Location = new System.Drawing.Point(178, 94);
            this.labelDisabled1.Name = "labelDisabled1";
            this.labelDisabled1.Size = new System.Drawing.Size(89, 22);
            this.labelDisabled1.TabIndex = 4;
            this.labelDisabled1.Text = "Disabled 1";
            // 
            // editCheckBox
            // 
            this.editCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dataValidator.SetLabel(this.editCheckBox, this.labelCheckBox);
            this.editCheckBox.Location = new System.Drawing.Point(116, 94);
            this.editCheckBox.Name = "editCheckBox";
            this.editCheckBox.Size = new System.Drawing.Size(56, 22);
            this.editCheckBox.Style = Fenrazo.Applications.Framework.DataEditorStyle.CheckBoxEditor;
            this.editCheckBox.TabIndex = 3;
            // 
            // labelCheckBox
            // 
            this.labelCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelCheckBox.Location = new System.Drawing.Point(8, 94);
            this.labelCheckBox.Name = "labelCheckBox";
            this.labelCheckBox.Size = new System.Drawing.Size(102, 22);
            this.labelCheckBox.TabIndex = 2;
            this.labelCheckBox.Text = "Check Box";
            // 
            // editMultiline
            // 
            this.editMultiline.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataValidator.SetLabel(this.editMultiline, this.labelMultiline);
            this.editMultiline.Location = new System.Drawing.Point(115, 7);
            this.editMultiline.Name = "editMultiline";
            this.dataValidator.SetRequired(this.editMultiline, true);
            this.editMultiline.Size = new System.Drawing.Size(471, 82);
            this.editMultiline.Style = Fenrazo.Applications.Framework.DataEditorStyle.Memo;
            this.editMultiline.TabIndex = 1;
            this.editMultiline.Text = "LINE 1\r\nLINE 2";
            // 
            // labelMultiline
            // 
            this.labelMultiline.Location = new System.Drawing.Point(7, 7);
            this.labelMultiline.Name = "labelMultiline";
            this.labelMultiline.Required = true;
            this.labelMultiline.Size = new System.Drawing.Size(102, 22);
            this.labelMultiline.TabIndex = 0;
            this.labelMultiline.Text = "Multiline Edit";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gridControlSample);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(592, 122);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Second Tab";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gridControlSample
            // 
            this.gridControlSample.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlSample.Location = new System.Drawing.Point(3, 3);
            this.gridControlSample.Name = "gridControlSample";
            this.gridControlSample.Size = new System.Drawing.Size(586, 116);
            this.gridControlSample.TabIndex = 9;
            this.gridControlSample.TabStop = false;
            // 
            // buttonTest
            // 
            this.buttonTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTest.Location = new System.Drawing.Point(12, 344);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(87, 29);
            this.buttonTest.TabIndex = 2;
            this.buttonTest.Text = "&Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonApply.Location = new System.Drawing.Point(430, 18);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(88, 28);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "&Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(524, 18);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 28);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // textboxPlain
            // 
            this.textboxPlain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textboxPlain.Location = new System.Drawing.Point(524, 347);
            this.textboxPlain.Name = "textboxPlain";
            this.textboxPlain.Size = new System.Drawing.Size(82, 22);
            this.textboxPlain.TabIndex = 8;
            this.textboxPlain.Text = "Text";
            // 
            // footer
            // 
            this.footer.Controls.Add(this.labelTheme);
            this.footer.Controls.Add(this.editorTheme);
            this.footer.Controls.Add(this.buttonApply);
            this.footer.Controls.Add(this.buttonCancel);
            this.footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.footer.Location = new System.Drawing.Point(0, 383);
            this.footer.Name = "footer";
            this.footer.Size = new System.Drawing.Size(624, 58);
            this.footer.Text = "footer";
            // 
            // labelTheme
            // 
            this.labelTheme.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelTheme.Location = new System.Drawing.Point(12, 21);
            this.labelTheme.Name = "labelTheme";
            this.labelTheme.Size = new System.Drawing.Size(63, 22);
            this.labelTheme.TabIndex = 0;
            this.labelTheme.Text = "Theme";
            this.labelTheme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editorTheme
            // 
            this.editorTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editorTheme.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.editorTheme.Location = new System.Drawing.Point(81, 21);
            this.editorTheme.Name = "editorTheme";
            this.editorTheme.Size = new System.Drawing.Size(132, 22);
            this.editorTheme.Style = Fenrazo.Applications.Framework.DataEditorStyle.ListEditor;
            this.editorTheme.TabIndex = 1;
            this.editorTheme.TextChanged += new System.EventHandler(this.editorTheme_TextChanged);
            // 
            // banner
            // 
            this.banner.Location = new System.Drawing.Point(0, 0);
            this.banner.Name = "banner";
            this.banner.Size = new System.Drawing.Size(624, 64);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Enabled = false;
            this.checkBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox2.Location = new System.Drawing.Point(333, 350);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(75, 20);
            this.checkBox2.TabIndex = 6;
            this.checkBox2.Text = "Check 2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // ThemeDialog
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.textboxPlain);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.labelCommon);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.radioBox2);
            this.Controls.Add(this.radioBox1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.footer);
            this.Controls.Add(this.banner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThemeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Theme Colors";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ThemeDialog_FormClosed);
            this.Load += new System.EventHandler(this.ThemeDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSample)).EndInit();
            this.footer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataValidator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Banner banner;
        private Footer footer;
        /// <summary>
        /// The list-style theme picker. Its items are filled in Load, and its TextChanged event
        /// drives the live preview.
        /// </summary>
        private DataEditor editorTheme;
        private Button buttonApply;
        private Button buttonCancel;
        private DataLabel labelTheme;
        private DataLabel labelSelector;
        private DataEditor editSelector;
        private DataEditor editDatePicker;
        private DataLabel labelDatePicker;
        private CheckBox checkBox1;
        private RadioButton radioBox1;
        private RadioButton radioBox2;
        private Label labelCommon;
        private DataLabel labelEditEnabled;
        private DataEditor editEditEnabled;
        private DataLabel labelReadOnly;
        private DataEditor editReadOnly;
        private GroupBox groupBox;
        private TabControl tabControl;
        private TabPage tabPage1;
        private DataEditor editCheckBox;
        private DataLabel labelCheckBox;
        private DataEditor editMultiline;
        private DataLabel labelMultiline;
        private TabPage tabPage2;
        private GridControl gridControlSample;
        private Button buttonTest;
        /// <summary>
        /// Holds per-editor validation settings from InitializeComponent. For example,
        /// editEditEnabled is required and limited to 5 to 10 characters, and editMultiline is
        /// required.
        /// </summary>
        private DataValidator dataValidator;
        private TextBox textboxPlain;
        private DataEditor editDisabled2;
        private DataLabel labelDisabled2;
        private DataEditor editDisabled1;
        private DataLabel labelDisabled1;
        private CheckBox checkBox2;
        private DataEditor editDisabled;
        private DataLabel labelDisabled;
        /// <summary>
        /// Bound in LoadDataLists; its value member is the int CODE column.
        /// </summary>
        private DataEditor editDropDown;
        private DataLabel labelDropDown;
    }
}
