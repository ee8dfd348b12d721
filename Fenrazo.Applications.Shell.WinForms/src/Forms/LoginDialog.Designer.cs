namespace Fenrazo.Applications.Shell.WinForms.Forms;

partial class LoginDialog
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.picIcon = new System.Windows.Forms.PictureBox();
        this.buttonLogin = new System.Windows.Forms.Button();
        this.checkShowDetails = new System.Windows.Forms.CheckBox();
        this.dataEditorDatabaseServer = new Framework.DataEditor();
        this.dataLabelDatabaseServer = new Framework.DataLabel();
        this.dataEditorDatabaseFile = new Framework.DataEditor();
        this.dataLabelDatabaseFile = new Framework.DataLabel();
        this.dataEditorOperateDate = new Framework.DataEditor();
        this.dataLabelOperateDate = new Framework.DataLabel();
        this.dataEditorPassword = new Framework.DataEditor();
        this.dataLabelPassword = new Framework.DataLabel();
        this.dataEditorUsername = new Framework.DataEditor();
        this.dataLabelUsername = new Framework.DataLabel();
        this.banner = new Framework.Banner();
        this.footer = new Framework.Footer();
        this.dataValidator = new Framework.DataValidator(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataValidator)).BeginInit();
        this.SuspendLayout();
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonCancel.CausesValidation = false;
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(380, 238);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(88, 28);
        this.buttonCancel.TabIndex = 10;
        this.buttonCancel.Text = "&Cancel";
        this.buttonCancel.UseVisualStyleBackColor = true;
        // 
        // picIcon
        // 
        this.picIcon.InitialImage = null;
        this.picIcon.Location = new System.Drawing.Point(16, 80);
        this.picIcon.Name = "picIcon";
        this.picIcon.Size = new System.Drawing.Size(48, 48);
        this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.picIcon.TabIndex = 11;
        this.picIcon.TabStop = false;
        // 
        // buttonLogin
        // 
        this.buttonLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonLogin.Location = new System.Drawing.Point(286, 238);
        this.buttonLogin.Name = "buttonLogin";
        this.buttonLogin.Size = new System.Drawing.Size(88, 28);
        this.buttonLogin.TabIndex = 9;
        this.buttonLogin.Text = "&Login";
        this.buttonLogin.UseVisualStyleBackColor = true;
        // 
        // checkShowDetails
        // 
        this.checkShowDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.checkShowDetails.AutoSize = true;
        this.checkShowDetails.CausesValidation = false;
        this.checkShowDetails.Checked = global::Fenrazo.Applications.Shell.WinForms.Properties.Settings.Default.LoginShowAdvancedOptionsCheck;
        this.checkShowDetails.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkShowDetails.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Fenrazo.Applications.Shell.WinForms.Properties.Settings.Default, "LoginShowAdvancedOptionsCheck", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.checkShowDetails.Location = new System.Drawing.Point(12, 243);
        this.checkShowDetails.Name = "checkShowDetails";
        this.checkShowDetails.Size = new System.Drawing.Size(171, 20);
        this.checkShowDetails.TabIndex = 8;
        this.checkShowDetails.TabStop = false;
        this.checkShowDetails.Text = "Show advanced options";
        this.checkShowDetails.UseVisualStyleBackColor = true;
        this.checkShowDetails.CheckedChanged += new System.EventHandler(this.checkShowDetails_CheckedChanged);
        // 
        // dataEditorDatabaseServer
        // 
        this.dataEditorDatabaseServer.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        this.dataValidator.SetLabel(this.dataEditorDatabaseServer, this.dataLabelDatabaseServer);
        this.dataEditorDatabaseServer.Location = new System.Drawing.Point(213, 162);
        this.dataEditorDatabaseServer.Name = "dataEditorDatabaseServer";
        this.dataValidator.SetRequired(this.dataEditorDatabaseServer, true);
        this.dataEditorDatabaseServer.Size = new System.Drawing.Size(255, 22);
        this.dataEditorDatabaseServer.Style = Framework.DataEditorStyle.EllipsisEdit;
        this.dataEditorDatabaseServer.TabIndex = 14;
        this.dataEditorDatabaseServer.EllipsisClick += new System.EventHandler(this.dataEditorServerName_EllipsisClick);
        // 
        // dataLabelDatabaseServer
        // 
        this.dataLabelDatabaseServer.Location = new System.Drawing.Point(80, 162);
        this.dataLabelDatabaseServer.Name = "dataLabelDatabaseServer";
        this.dataLabelDatabaseServer.Required = true;
        this.dataLabelDatabaseServer.Size = new System.Drawing.Size(127, 22);
        this.dataLabelDatabaseServer.TabIndex = 13;
        this.dataLabelDatabaseServer.Text = "Database &Server";
        // 
        // dataEditorDatabaseFile
        // 
        this.dataEditorDatabaseFile.AllowFilter = false;
        this.dataEditorDatabaseFile.AutoSort = false;
        this.dataEditorDatabaseFile.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        this.dataValidator.SetLabel(this.dataEditorDatabaseFile, this.dataLabelDatabaseFile);
        this.dataEditorDatabaseFile.ListDisplayMember = "Description";
        this.dataEditorDatabaseFile.ListValueMember = "Name";
        this.dataEditorDatabaseFile.Location = new System.Drawing.Point(213, 190);
        this.dataEditorDatabaseFile.Name = "dataEditorDatabaseFile";
        this.dataValidator.SetRequired(this.dataEditorDatabaseFile, true);
        this.dataEditorDatabaseFile.Size = new System.Drawing.Size(255, 22);
        this.dataEditorDatabaseFile.Style = Framework.DataEditorStyle.EllipsisEdit;
        this.dataEditorDatabaseFile.TabIndex = 7;
        // 
        // dataLabelDatabaseFile
        // 
        this.dataLabelDatabaseFile.Location = new System.Drawing.Point(80, 190);
        this.dataLabelDatabaseFile.Name = "dataLabelDatabaseFile";
        this.dataLabelDatabaseFile.Required = true;
        this.dataLabelDatabaseFile.Size = new System.Drawing.Size(127, 22);
        this.dataLabelDatabaseFile.TabIndex = 6;
        this.dataLabelDatabaseFile.Text = "Database &File";
        // 
        // dataEditorOperateDate
        // 
        this.dataValidator.SetLabel(this.dataEditorOperateDate, this.dataLabelOperateDate);
        this.dataEditorOperateDate.Location = new System.Drawing.Point(213, 134);
        this.dataEditorOperateDate.Name = "dataEditorOperateDate";
        this.dataValidator.SetRequired(this.dataEditorOperateDate, true);
        this.dataEditorOperateDate.Size = new System.Drawing.Size(255, 22);
        this.dataEditorOperateDate.Style = Framework.DataEditorStyle.Date;
        this.dataEditorOperateDate.TabIndex = 5;
        // 
        // dataLabelOperateDate
        // 
        this.dataLabelOperateDate.Location = new System.Drawing.Point(80, 134);
        this.dataLabelOperateDate.Name = "dataLabelOperateDate";
        this.dataLabelOperateDate.Required = true;
        this.dataLabelOperateDate.Size = new System.Drawing.Size(127, 22);
        this.dataLabelOperateDate.TabIndex = 4;
        this.dataLabelOperateDate.Text = "Operate &Date";
        // 
        // dataEditorPassword
        // 
        this.dataEditorPassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        this.dataValidator.SetLabel(this.dataEditorPassword, this.dataLabelPassword);
        this.dataEditorPassword.Location = new System.Drawing.Point(213, 106);
        this.dataEditorPassword.MaxLength = 20;
        this.dataEditorPassword.Name = "dataEditorPassword";
        this.dataEditorPassword.PasswordChar = '*';
        this.dataValidator.SetRequired(this.dataEditorPassword, true);
        this.dataEditorPassword.Size = new System.Drawing.Size(255, 22);
        this.dataEditorPassword.TabIndex = 3;
        // 
        // dataLabelPassword
        // 
        this.dataLabelPassword.Location = new System.Drawing.Point(80, 106);
        this.dataLabelPassword.Name = "dataLabelPassword";
        this.dataLabelPassword.Required = true;
        this.dataLabelPassword.Size = new System.Drawing.Size(127, 22);
        this.dataLabelPassword.TabIndex = 2;
        this.dataLabelPassword.Text = "&Password";
        // 
        // dataEditorUsername
        // 
        this.dataValidator.SetLabel(this.dataEditorUsername, this.dataLabelUsername);
        this.dataEditorUsername.Location = new System.Drawing.Point(213, 78);
        this.dataEditorUsername.MaxLength = 20;
        this.dataEditorUsername.Name = "dataEditorUsername";
        this.dataValidator.SetRequired(this.dataEditorUsername, true);
        this.dataEditorUsername.Size = new System.Drawing.Size(255, 22);
        this.dataEditorUsername.TabIndex = 1;
        // 
        // dataLabelUsername
        // 
        this.dataLabelUsername.Location = new System.Drawing.Point(80, 78);
        this.dataLabelUsername.Name = "dataLabelUsername";
        this.dataLabelUsername.Required = true;
        this.dataLabelUsername.Size = new System.Drawing.Size(127, 22);
        this.dataLabelUsername.TabIndex = 0;
        this.dataLabelUsername.Text = "&User Name";
        // 
        // banner
        // 
        this.banner.Location = new System.Drawing.Point(0, 0);
        this.banner.Name = "banner";
        this.banner.Size = new System.Drawing.Size(480, 64);
        // 
        // footer
        // 
        this.footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.footer.Location = new System.Drawing.Point(0, 219);
        this.footer.Name = "footer";
        this.footer.Size = new System.Drawing.Size(480, 59);
        // 
        // dataValidator
        // 
        this.dataValidator.ValidateInvisibleControls = true;
        this.dataValidator.FormValidated += new Framework.DataValidator.FormValidatedEventHandler(this.dataValidator_FormValidated);
        // 
        // LoginDialog
        // 
        this.AcceptButton = this.buttonLogin;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(480, 278);
        this.Controls.Add(this.dataEditorDatabaseServer);
        this.Controls.Add(this.dataLabelDatabaseServer);
        this.Controls.Add(this.dataEditorDatabaseFile);
        this.Controls.Add(this.dataLabelDatabaseFile);
        this.Controls.Add(this.checkShowDetails);
        this.Controls.Add(this.dataEditorOperateDate);
        this.Controls.Add(this.dataLabelOperateDate);
        this.Controls.Add(this.dataEditorPassword);
        this.Controls.Add(this.dataLabelPassword);
        this.Controls.Add(this.dataEditorUsername);
        this.Controls.Add(this.dataLabelUsername);
        this.Controls.Add(this.buttonLogin);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.banner);
        this.Controls.Add(this.picIcon);
        this.Controls.Add(this.footer);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "LoginDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Login Dialog";
        this.Load += new System.EventHandler(this.LoginDialog_Load);
        ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataValidator)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button buttonCancel;
    private Framework.Footer footer;
    private Framework.Banner banner;
    private System.Windows.Forms.PictureBox picIcon;
    private System.Windows.Forms.Button buttonLogin;
    private Framework.DataValidator dataValidator;
    private Framework.DataLabel dataLabelUsername;
    private Framework.DataEditor dataEditorUsername;
    private Framework.DataEditor dataEditorPassword;
    private Framework.DataLabel dataLabelPassword;
    private Framework.DataEditor dataEditorOperateDate;
    private Framework.DataLabel dataLabelOperateDate;
    private System.Windows.Forms.CheckBox checkShowDetails;
    private Framework.DataEditor dataEditorDatabaseFile;
    private Framework.DataLabel dataLabelDatabaseFile;
    private Framework.DataEditor dataEditorDatabaseServer;
    private Framework.DataLabel dataLabelDatabaseServer;
}
