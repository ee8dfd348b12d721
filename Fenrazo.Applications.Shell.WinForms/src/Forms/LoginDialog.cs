using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.WinForms.Properties;
using Fenrazo.Applications.Shell.WinForms.Themes;

namespace Fenrazo.Applications.Shell.WinForms.Forms;

/// <summary>
/// Login dialog
/// </summary>
public partial class LoginDialog : Form
{
    private readonly Size largeSize;
    private readonly Size smallSize;
    private IDatabaseDescriptor? databaseDescriptor;

    /// <summary>
    /// Initializes a new instance of the <see cref="LoginDialog"/> class.
    /// </summary>
    public LoginDialog()
    {
        InitializeComponent();
        LocalizeComponent();

        // set default theme color settings
        this.ApplyThemeColors();

        dataEditorOperateDate.Value = DateTime.Today;

        // This must run after InitializeComponent so that both sizes start from the designer
        // layout.
        smallSize = largeSize = ClientSize;
        // Subtract the band from the server row down to the footer, less 2. With the designer
        // layout that is 278 - (219 - 162 - 2) = 223, which hides the server and file rows. Size
        // is a struct, so largeSize keeps 278.
        smallSize.Height -= footer.Top - dataEditorDatabaseServer.Top - 2;
    }

    /// <summary>
    /// Localizes the component.
    /// </summary>
    private void LocalizeComponent()
    {
        Text = Resources.LoginDialogText;
        Icon = Configuration.ApplicationIcon;

        picIcon.Image = Resources.Key.ToBitmap();
        buttonLogin.Text = Resources.ButtonLogin;
        buttonCancel.Text = Resources.ButtonCancel;

        dataLabelUsername.Text = Resources.LoginUserNameLabel;
        dataLabelPassword.Text = Resources.LoginPasswordLabel;
        dataLabelOperateDate.Text = Resources.LoginOperateDateLabel;

        dataLabelDatabaseServer.Text = Resources.LoginDatabaseServerLabel;
        dataLabelDatabaseFile.Text = Resources.LoginDatabaseFileLabel;
        dataEditorDatabaseFile.SelectorText = Resources.LoginDatabaseFileSelectorText;
        dataEditorDatabaseFile.ListColumnCaption = Resources.SelectorListColumnCaptionDefault;

        checkShowDetails.Text = Resources.LoginShowAdvancedOptionsCheck;
    }

    /// <summary>
    /// Displays the user login dialog.
    /// </summary>
    /// <param name="userName">User name</param>
    /// <param name="password">Password</param>
    /// <param name="operateDate">Operate Date</param>
    /// <param name="databaseDescriptor">Database descriptor</param>
    /// <returns>True if login is successful; false otherwise</returns>
    public static bool Display(ref string userName, ref string password, ref DateTime operateDate, IDatabaseDescriptor? databaseDescriptor = null)
    {
        using (var dialog = new LoginDialog())
        {
            dialog.dataEditorUsername.Text = userName;
            dialog.dataEditorPassword.Text = password;
            dialog.dataEditorOperateDate.Value = operateDate;
            dialog.databaseDescriptor = databaseDescriptor;

            // This needs the descriptor set above, or it returns early. It runs before Load, which
            // fills the server text.
            dialog.LoadDatabases();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                userName = dialog.dataEditorUsername.Text;
                password = dialog.dataEditorPassword.Text;
                // The validator requires this field, so the value is present after OK.
                operateDate = (DateTime)dialog.dataEditorOperateDate.Value;
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Processes the cmd key.
    /// </summary>
    /// <param name="msg">[in,out] The message.</param>
    /// <param name="keyData">Information describing the key.</param>
    /// <returns>True if it succeeds, false if it fails.</returns>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // 0x100 is WM_KEYDOWN. Escape closes the dialog directly when the cancel button skips
        // validation, so an invalid field cannot keep it open. CancelButton must be a Button or
        // the cast throws.
        if (msg.Msg == 0x100 && keyData == Keys.Escape && CancelButton != null)
        {
            var btn = (Button)CancelButton;
            if (!btn.CausesValidation)
            {
                DialogResult = btn.DialogResult;
                return true;
            }
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Handles the Load event of the LoginDialog control.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event information.</param>
    private void LoginDialog_Load(object? sender, EventArgs e)
    {
        if (databaseDescriptor == null)
        {
            checkShowDetails.Visible = false;
            checkShowDetails.Checked = false;
            // The designer validates invisible controls, so the hidden required server and file
            // fields would otherwise block login.
            dataValidator.ValidateInvisibleControls = false;
            return;
        }

        dataEditorDatabaseServer.Text = Configuration.ApplicationDataSource;

        // Expand the advanced options when either required field is empty so the user can see it.
        if (!dataEditorDatabaseServer.HasValue || !dataEditorDatabaseFile.HasValue)
        {
            checkShowDetails.Checked = true;
        }
    }

    /// <summary>
    /// Loads the databases.
    /// </summary>
    private void LoadDatabases()
    {
        if (databaseDescriptor == null)
        {
            return;
        }

        // The lambda increments i in enumeration order, and ToList enumerates once, so entries are
        // numbered 01, 02 and so on. "#00" pads to two digits, so 7 becomes "07" and 123 stays
        // "123".
        int i = 0;
        var databases = databaseDescriptor.GetDatabases(isPickerMode: true)
                                          .Select(db => new { Name = db, Description = $"{++i:#00}. {databaseDescriptor.GetDescription(db) ?? Framework.Properties.Resources.MessageInvalidDataFile}" }).ToList();

        dataEditorDatabaseFile.ListDataSource = databases;
        // With no databases the create-new option is offered, with one it is selected, and with
        // several the selector opens.
        if (!databases.Any())
        {
            dataEditorDatabaseFile.Text = Resources.StartupOptionCreateNewDatabase;
        }
        else if (databases.Count() == 1)
        {
            dataEditorDatabaseFile.ListSelectedIndex = 0;
        }
        else
        {
            dataEditorDatabaseFile.DisplaySelector();
        }
    }

    /// <summary>
    /// User clicks Login button.
    /// Handles the FormValidated event of the dataValidator control.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event information.</param>
    private void dataValidator_FormValidated(object? sender, DataValidator.FormValidatedEventArgs e)
    {
        if (e.IsValid)
        {
            // save values on successful validation
            Settings.Default.Save();

            // check operate date constrain
            if (!Utils.CheckDatePrecedence((DateTime)dataEditorOperateDate.Value, DateTime.Today))
            {
                // A working date after today fails validation even when every required field is
                // filled.
                e.Handled = true;
                e.IsValid = false;

                Messages.ShowWarning(Framework.Properties.Resources.OperationDateGreaterThanToday);
            }

            // initialize database connection with the picked server and database, whether or not
            // one is already initialized
            if (databaseDescriptor != null)
            {
                Database.Initialize(dataEditorDatabaseFile.Text, dataEditorDatabaseServer.Text);
            }
        }
        else if (!dataEditorDatabaseFile.HasValue || !dataEditorOperateDate.HasValue)
        {
            // When the file or date is missing, show the advanced options unless the database is
            // already initialized.
            checkShowDetails.Checked = !Database.IsInitilized;
        }
    }

    /// <summary>
    /// Handles the EllipsisClick event of the dataEditorServerName control.
    /// Database Server clicked.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event information.</param>
    private void dataEditorServerName_EllipsisClick(object? sender, EventArgs e)
    {
        if (ConnectionDialog.Display() == DialogResult.OK)
        {
            // The connection dialog stores the server in Configuration, so it is read back from
            // there.
            dataEditorDatabaseServer.Text = Configuration.ApplicationDataSource;
        }
    }

    /// <summary>
    /// Handles the CheckedChanged event of the checkShowDetails control.
    /// Show/hide advanced options clicked.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event information.</param>
    private void checkShowDetails_CheckedChanged(object? sender, EventArgs e)
    {
        bool enable = checkShowDetails.Checked;

        dataLabelDatabaseServer.Visible = enable;
        dataEditorDatabaseServer.Visible = enable;
        dataLabelDatabaseFile.Visible = enable;
        dataEditorDatabaseFile.Visible = enable;

        ClientSize = enable ? largeSize : smallSize;
    }
}
