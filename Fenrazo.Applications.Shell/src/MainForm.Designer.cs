namespace Fenrazo.Applications.Shell
{
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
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
        /// Inicjalizuje elementy interfejsu użytkownika.
        /// </summary>
        private void InitializeComponent()
        {
            menuStrip = new System.Windows.Forms.MenuStrip();
            menuFile = new System.Windows.Forms.ToolStripMenuItem();
            menuFileSeparator = new System.Windows.Forms.ToolStripSeparator();
            menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            menuReports = new System.Windows.Forms.ToolStripMenuItem();
            menuTools = new System.Windows.Forms.ToolStripMenuItem();
            menuWindow = new System.Windows.Forms.ToolStripMenuItem();
            menuWindowThemes = new System.Windows.Forms.ToolStripMenuItem();
            menuWindowSeparator = new System.Windows.Forms.ToolStripSeparator();
            menuWindowCascade = new System.Windows.Forms.ToolStripMenuItem();
            menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            menuHelpUserGuide = new System.Windows.Forms.ToolStripMenuItem();
            menuHelpSeparator = new System.Windows.Forms.ToolStripSeparator();
            menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            statusStrip = new System.Windows.Forms.StatusStrip();
            statusMessage = new System.Windows.Forms.ToolStripStatusLabel();
            statusProgress = new System.Windows.Forms.ToolStripProgressBar();
            statusOnline = new System.Windows.Forms.ToolStripStatusLabel();
            statusDatabase = new System.Windows.Forms.ToolStripStatusLabel();
            statusUser = new System.Windows.Forms.ToolStripStatusLabel();
            statusCompany = new System.Windows.Forms.ToolStripStatusLabel();
            toolStrip = new System.Windows.Forms.ToolStrip();
            statusContainer = new System.Windows.Forms.ToolStripContainer();
            statusGridControl = new Fenrazo.Applications.Framework.GridControl();
            Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            STATUS_GRID_PERCENT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            STATUS_GRID_DATE = new Fenrazo.Applications.Framework.DataGridViewCalendarColumn();
            STATUS_GRID_TIME = new Fenrazo.Applications.Framework.DataGridViewTimeColumn();
            STATUS_GRID_MESSAGE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            splitterStatusMessages = new System.Windows.Forms.Splitter();
            dataEditorOperateDate = new Fenrazo.Applications.Framework.DataEditor();
            dataLabelOperateDate = new Fenrazo.Applications.Framework.DataLabel();
            menuStrip.SuspendLayout();
            statusStrip.SuspendLayout();
            statusContainer.ContentPanel.SuspendLayout();
            statusContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(statusGridControl)).BeginInit();
            SuspendLayout();
            // 
            // menuStrip
            // 
            menuStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuFile, menuReports, menuTools, menuWindow, menuHelp });
            menuStrip.Location = new System.Drawing.Point(0, 0);
            menuStrip.MdiWindowListItem = menuWindow;
            menuStrip.Name = "menuStrip";
            menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            menuStrip.Size = new System.Drawing.Size(748, 24);
            menuStrip.TabIndex = 0;
            // 
            // menuFile
            // 
            menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuFileSeparator, menuFileExit });
            menuFile.Name = "menuFile";
            menuFile.Size = new System.Drawing.Size(42, 20);
            menuFile.Text = "&File";
            // 
            // menuFileSeparator
            // 
            menuFileSeparator.Name = "menuFileSeparator";
            menuFileSeparator.Size = new System.Drawing.Size(94, 6);
            menuFileSeparator.Visible = false;
            // 
            // menuFileExit
            // 
            menuFileExit.Image = Properties.Resources.Exit;
            menuFileExit.Name = "menuFileExit";
            menuFileExit.Size = new System.Drawing.Size(97, 22);
            menuFileExit.Text = "E&xit";
            menuFileExit.Click += new System.EventHandler(menuFileExit_Click);
            // 
            // menuReports
            // 
            menuReports.Name = "menuReports";
            menuReports.Size = new System.Drawing.Size(68, 20);
            menuReports.Text = "&Reports";
            // 
            // menuTools
            // 
            menuTools.Name = "menuTools";
            menuTools.Size = new System.Drawing.Size(55, 20);
            menuTools.Text = "&Tools";
            // 
            // menuWindow
            // 
            menuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuWindowThemes, menuWindowSeparator, menuWindowCascade });
            menuWindow.Name = "menuWindow";
            menuWindow.Size = new System.Drawing.Size(68, 20);
            menuWindow.Text = "&Window";
            // 
            // menuWindowThemes
            // 
            menuWindowThemes.Image = Properties.Resources.Theme;
            menuWindowThemes.Name = "menuWindowThemes";
            menuWindowThemes.Size = new System.Drawing.Size(180, 22);
            menuWindowThemes.Text = "&Themes...";
            menuWindowThemes.Click += new System.EventHandler(menuWindowThemes_Click);
            // 
            // menuWindowSeparator
            // 
            menuWindowSeparator.Name = "menuWindowSeparator";
            menuWindowSeparator.Size = new System.Drawing.Size(177, 6);
            // 
            // menuWindowCascade
            // 
            menuWindowCascade.Image = Properties.Resources.Cascade;
            menuWindowCascade.Name = "menuWindowCascade";
            menuWindowCascade.Size = new System.Drawing.Size(180, 22);
            menuWindowCascade.Text = "&Cascade";
            menuWindowCascade.Click += new System.EventHandler(menuWindowCascade_Click);
            // 
            // menuHelp
            // 
            menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuHelpUserGuide, menuHelpSeparator, menuHelpAbout });
            menuHelp.Name = "menuHelp";
            menuHelp.Size = new System.Drawing.Size(49, 20);
            menuHelp.Text = "&Help";
            // 
            // menuHelpUserGuide
            // 
            menuHelpUserGuide.Image = Properties.Resources.Manual;
            menuHelpUserGuide.Name = "menuHelpUserGuide";
            menuHelpUserGuide.Size = new System.Drawing.Size(153, 22);
            menuHelpUserGuide.Text = "&User Guide...";
            menuHelpUserGuide.Click += new System.EventHandler(menuHelpUserGuide_Click);
            // 
            // menuHelpSeparator
            // 
            menuHelpSeparator.Name = "menuHelpSeparator";
            menuHelpSeparator.Size = new System.Drawing.Size(150, 6);
            // 
            // menuHelpAbout
            // 
            menuHelpAbout.Image = Properties.Resources.About;
            menuHelpAbout.Name = "menuHelpAbout";
            menuHelpAbout.Size = new System.Drawing.Size(153, 22);
            menuHelpAbout.Text = "&About...";
            menuHelpAbout.Click += new System.EventHandler(menuHelpAbout_Click);
            // 
            // statusStrip
            // 
            statusStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { statusMessage, statusProgress, statusOnline, statusDatabase, statusUser, statusCompany });
            statusStrip.Location = new System.Drawing.Point(0, 493);
            statusStrip.Name = "statusStrip";
            statusStrip.ShowItemToolTips = true;
            statusStrip.Size = new System.Drawing.Size(748, 25);
            statusStrip.TabIndex = 2;
            // 
            // statusMessage
            // 
            statusMessage.AutoToolTip = true;
            statusMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            statusMessage.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            statusMessage.DoubleClickEnabled = true;
            statusMessage.Name = "statusMessage";
            statusMessage.Size = new System.Drawing.Size(576, 20);
            statusMessage.Spring = true;
            statusMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            statusMessage.DoubleClick += new System.EventHandler(statusMessage_DoubleClick);
            // 
            // statusProgress
            // 
            statusProgress.Margin = new System.Windows.Forms.Padding(2);
            statusProgress.Name = "statusProgress";
            statusProgress.Size = new System.Drawing.Size(100, 21);
            statusProgress.Visible = false;
            statusProgress.DoubleClick += new System.EventHandler(statusProgress_DoubleClick);
            // 
            // statusOnline
            // 
            statusOnline.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            statusOnline.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            statusOnline.DoubleClickEnabled = true;
            statusOnline.Image = Properties.Resources.Online;
            statusOnline.Name = "statusOnline";
            statusOnline.Size = new System.Drawing.Size(80, 20);
            statusOnline.Text = "ONLI NE";
            statusOnline.Visible = false;
            statusOnline.DoubleClick += new System.EventHandler(statusOnline_DoubleClick);
            // 
            // statusDatabase
            // 
            statusDatabase.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            statusDatabase.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            statusDatabase.Image = Properties.Resources.Database;
            statusDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            statusDatabase.Name = "statusDatabase";
            statusDatabase.Size = new System.Drawing.Size(101, 20);
            statusDatabase.Text = "DATABASE";
            statusDatabase.Visible = false;
            // 
            // statusUser
            // 
            statusUser.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            statusUser.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            statusUser.Image = Properties.Resources.User;
            statusUser.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            statusUser.Name = "statusUser";
            statusUser.Size = new System.Drawing.Size(66, 20);
            statusUser.Text = "USER";
            // 
            // statusCompany
            // 
            statusCompany.AutoToolTip = true;
            statusCompany.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            statusCompany.DoubleClickEnabled = true;
            statusCompany.Image = Properties.Resources.Company;
            statusCompany.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            statusCompany.Name = "statusCompany";
            statusCompany.Size = new System.Drawing.Size(91, 20);
            statusCompany.Text = "COMPANY";
            statusCompany.DoubleClick += new System.EventHandler(statusCompany_DoubleClick);
            // 
            // toolStrip
            // 
            toolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            toolStrip.Location = new System.Drawing.Point(0, 24);
            toolStrip.MinimumSize = new System.Drawing.Size(0, 30);
            toolStrip.Name = "toolStrip";
            toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            toolStrip.Size = new System.Drawing.Size(748, 30);
            toolStrip.TabIndex = 17;
            // 
            // statusContainer
            // 
            // 
            // statusContainer.ContentPanel
            // 
            statusContainer.ContentPanel.Controls.Add(statusGridControl);
            statusContainer.ContentPanel.Size = new System.Drawing.Size(748, 231);
            statusContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            statusContainer.LeftToolStripPanelVisible = false;
            statusContainer.Location = new System.Drawing.Point(0, 237);
            statusContainer.Name = "statusContainer";
            statusContainer.RightToolStripPanelVisible = false;
            statusContainer.Size = new System.Drawing.Size(748, 256);
            statusContainer.TabIndex = 19;
            statusContainer.Text = "toolStripContainer1";
            statusContainer.BottomToolStripPanelVisible = false;
            // 
            // statusGridControl
            // 
            statusGridControl.AllowUserToFilterRows = false;
            statusGridControl.AutoGenerateColumns = false;
            statusGridControl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            statusGridControl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Source, STATUS_GRID_PERCENT, STATUS_GRID_DATE, STATUS_GRID_TIME, STATUS_GRID_MESSAGE });
            statusGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            statusGridControl.Location = new System.Drawing.Point(0, 0);
            statusGridControl.Name = "statusGridControl";
            statusGridControl.Size = new System.Drawing.Size(748, 231);
            statusGridControl.TabIndex = 0;
            statusGridControl.TabStop = false;
            // 
            // Source
            // 
            Source.DataPropertyName = "Source";
            Source.HeaderText = "Source";
            Source.MinimumWidth = 80;
            Source.Name = "Source";
            Source.ReadOnly = true;
            Source.Width = 200;
            // 
            // STATUS_GRID_PERCENT
            // 
            STATUS_GRID_PERCENT.DataPropertyName = "Percent";
            STATUS_GRID_PERCENT.HeaderText = "Percent";
            STATUS_GRID_PERCENT.Name = "STATUS_GRID_PERCENT";
            STATUS_GRID_PERCENT.ReadOnly = true;
            STATUS_GRID_PERCENT.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            STATUS_GRID_PERCENT.Visible = false;
            STATUS_GRID_PERCENT.Width = 50;
            // 
            // STATUS_GRID_DATE
            // 
            STATUS_GRID_DATE.DataPropertyName = "Date";
            STATUS_GRID_DATE.HeaderText = "Date";
            STATUS_GRID_DATE.Name = "STATUS_GRID_DATE";
            STATUS_GRID_DATE.ReadOnly = true;
            STATUS_GRID_DATE.Width = 80;
            // 
            // STATUS_GRID_TIME
            // 
            STATUS_GRID_TIME.DataPropertyName = "Date";
            STATUS_GRID_TIME.HeaderText = "Time";
            STATUS_GRID_TIME.Name = "STATUS_GRID_TIME";
            STATUS_GRID_TIME.ReadOnly = true;
            STATUS_GRID_TIME.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            STATUS_GRID_TIME.Width = 50;
            // 
            // STATUS_GRID_MESSAGE
            // 
            STATUS_GRID_MESSAGE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            STATUS_GRID_MESSAGE.DataPropertyName = "Message";
            STATUS_GRID_MESSAGE.HeaderText = "Message";
            STATUS_GRID_MESSAGE.Name = "STATUS_GRID_MESSAGE";
            STATUS_GRID_MESSAGE.ReadOnly = true;
            // 
            // splitterStatusMessages
            // 
            splitterStatusMessages.Dock = System.Windows.Forms.DockStyle.Bottom;
            splitterStatusMessages.Location = new System.Drawing.Point(0, 231);
            splitterStatusMessages.Margin = new System.Windows.Forms.Padding(0);
            splitterStatusMessages.Name = "splitterStatusMessages";
            splitterStatusMessages.Size = new System.Drawing.Size(748, 6);
            splitterStatusMessages.TabIndex = 20;
            splitterStatusMessages.TabStop = false;
            // 
            // dataEditorOperateDate
            // 
            dataEditorOperateDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dataEditorOperateDate.Location = new System.Drawing.Point(651, 28);
            dataEditorOperateDate.Name = "dataEditorOperateDate";
            dataEditorOperateDate.Size = new System.Drawing.Size(93, 22);
            dataEditorOperateDate.Style = Fenrazo.Applications.Framework.DataEditorStyle.ShortDate;
            dataEditorOperateDate.TabIndex = 16;
            dataEditorOperateDate.TextChanged += new System.EventHandler(dataEditorOperateDate_TextChanged);
            // 
            // dataLabelOperateDate
            // 
            dataLabelOperateDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dataLabelOperateDate.AutoSize = true;
            dataLabelOperateDate.BackColor = System.Drawing.Color.Transparent;
            dataLabelOperateDate.Location = new System.Drawing.Point(556, 31);
            dataLabelOperateDate.Name = "dataLabelOperateDate";
            dataLabelOperateDate.Size = new System.Drawing.Size(89, 16);
            dataLabelOperateDate.TabIndex = 15;
            dataLabelOperateDate.Text = "Operate Date";
            dataLabelOperateDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // MainForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(748, 518);
            Controls.Add(splitterStatusMessages);
            Controls.Add(statusContainer);
            Controls.Add(dataEditorOperateDate);
            Controls.Add(dataLabelOperateDate);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            Controls.Add(menuStrip);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            IsMdiContainer = true;
            MainMenuStrip = menuStrip;
            MinimumSize = new System.Drawing.Size(500, 300);
            Name = "MainForm";
            Text = "Main";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
            Load += new System.EventHandler(MainForm_Load);
            MdiChildActivate += new System.EventHandler(MainForm_MdiChildActivate);
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            statusContainer.ContentPanel.ResumeLayout(false);
            statusContainer.ResumeLayout(false);
            statusContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(statusGridControl)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripSeparator menuFileSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuTools;
        private System.Windows.Forms.ToolStripMenuItem menuWindowThemes;
        private System.Windows.Forms.ToolStripMenuItem menuWindow;
        private System.Windows.Forms.ToolStripMenuItem menuWindowCascade;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpUserGuide;
        private System.Windows.Forms.ToolStripSeparator menuHelpSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
        internal System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusUser;
        private System.Windows.Forms.ToolStripStatusLabel statusCompany;
        private System.Windows.Forms.ToolStripMenuItem menuReports;
        private System.Windows.Forms.ToolStrip toolStrip;
        private Framework.DataEditor dataEditorOperateDate;
        private Framework.DataLabel dataLabelOperateDate;
        internal System.Windows.Forms.ToolStripStatusLabel statusOnline;
        internal System.Windows.Forms.ToolStripStatusLabel statusDatabase;
        internal System.Windows.Forms.ToolStripProgressBar statusProgress;
        internal System.Windows.Forms.ToolStripStatusLabel statusMessage;
        private System.Windows.Forms.ToolStripContainer statusContainer;
        internal Framework.GridControl statusGridControl;
        private System.Windows.Forms.Splitter splitterStatusMessages;
        private System.Windows.Forms.DataGridViewTextBoxColumn Source;
        private System.Windows.Forms.DataGridViewTextBoxColumn STATUS_GRID_PERCENT;
        private Framework.DataGridViewCalendarColumn STATUS_GRID_DATE;
        private Framework.DataGridViewTimeColumn STATUS_GRID_TIME;
        private System.Windows.Forms.DataGridViewTextBoxColumn STATUS_GRID_MESSAGE;
        private System.Windows.Forms.ToolStripSeparator menuWindowSeparator;
    }
}
