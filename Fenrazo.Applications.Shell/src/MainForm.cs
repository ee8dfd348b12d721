using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unity;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Controllers;
using Fenrazo.Applications.Shell.Features;
using Fenrazo.Applications.Shell.Interfaces;
using Fenrazo.Applications.Shell.Services;

namespace Fenrazo.Applications.Shell
{
    /// <summary>
    /// Klasa <c>MainForm</c> definiuje podstawowe okno aplikacji.
    /// </summary>
    public partial class MainForm : Form, IColorTheme
    {
        /// <summary>
        /// Collection of child form controllers.
        /// </summary>
        private readonly IDictionary<IShellFeature, IScreenController> childControllers
                        = new Dictionary<IShellFeature, IScreenController>();

        /// <summary>
        /// Status service object to reconfigure MainForm state.
        /// </summary>
        private readonly IStatusProvider statusProvider
                        = Host.Container.SafeResolve<IStatusProvider>();
        
        /// <summary>
        /// Theme controller object.
        /// </summary>
        private readonly IThemeService themeService
                        = Host.Container.SafeResolve<IThemeService>();

        /// <summary>
        /// Tworzy nowe okno aplikacji.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the designer texts on the
            // controls created there.
            LocalizeComponent();
        }

        /// <summary>
        /// Lokalizacja okno aplikacji.
        /// </summary>
        private void LocalizeComponent()
        {
            Icon = Framework.Configuration.ApplicationIcon;
            Text = Framework.Configuration.ApplicationTitle;
            dataLabelOperateDate.Text = Properties.Resources.MainFormOperateDateText;
            menuFile.Text = Properties.Resources.MainFormFileMenuText;
            menuFileExit.Text = Properties.Resources.MainFormFileMenuExitText;
            menuReports.Text = Properties.Resources.MainFormReportsMenuText;
            menuTools.Text = Properties.Resources.MainFormToolsMenuText;
            menuWindow.Text = Properties.Resources.MainFormWindowMenutext;
            menuWindowThemes.Text = Properties.Resources.MainFormWindowThemesMenutext;
            menuWindowCascade.Text = Properties.Resources.MainFormWindowCascadeMenutext;
            menuHelp.Text = Properties.Resources.MainFormHelpMenuText;
            menuHelpAbout.Text = Properties.Resources.MainFormHelpAboutMenuText;
            menuHelpUserGuide.Text = Properties.Resources.MainFormHelpUserGuideMenuText;
            Source.HeaderText = Properties.Resources.ColumnStatusGridSourceText;
            STATUS_GRID_MESSAGE.HeaderText = Properties.Resources.ColumnStatusGridMessageText;
            STATUS_GRID_DATE.HeaderText = Properties.Resources.ColumnStatusGridDateText;
            STATUS_GRID_TIME.HeaderText = Properties.Resources.ColumnStatusGridTimeText;
            STATUS_GRID_PERCENT.HeaderText = Properties.Resources.ColumnStatusGridPercentText;
        }

        #region Helper functions

        /// <summary>
        /// Show About Box.
        /// </summary>
        private void ShowAboutBox()
        {
            IEnumerable<IComponentProvider> providers = Host.Container.ResolveAll<IComponentProvider>();
            var dialog = Host.Container.Resolve<IAboutScreen>();
            dialog.Show(statusProvider, providers);
        }

        /// <summary>
        /// Shows Themes dialog.
        /// </summary>
        private void ShowThemeDialog()
        {
            IThemeScreen dialog = Host.Container.Resolve<IThemeScreen>();
            dialog.Show();
        }

        /// <summary>
        /// Reset access contract state.
        /// </summary>
        private void ResetContractState()
        {
            // With this setting off nothing is changed here, and items keep the state they had.
            if (Properties.Settings.Default.BlockApplicationWhenContractExpires)
            {
                // && binds tighter than ||, so a missing status provider alone enables everything.
                // Otherwise a contract must be required and a contract number present.
                bool enabled = statusProvider == null
                            || statusProvider.RequireContract
                            && !string.IsNullOrEmpty(statusProvider.ContractNo);
                // Exit stays enabled in every case so the user can always leave the application.
                foreach (ToolStripItem item in menuFile.DropDownItems)
                    item.Enabled = enabled || item == menuFileExit;
                menuReports.Enabled = enabled;
                toolStrip.Enabled = enabled;
                dataLabelOperateDate.Enabled = enabled;
                dataEditorOperateDate.Enabled = enabled;
            }
        }

        /// <summary>
        /// Closes all child MDI windows.
        /// </summary>
        internal bool CloseAllOpenChildren()
        {
            // With no children there is nothing to confirm, and true is returned.
            if (MdiChildren.Length > 0)
            {
                if (!Messages.ShowConfirm(Properties.Resources.MessageConfirmCloseAllOpenChildren))
                    return false;

                // MdiChildren returns an array, so closing children does not disturb the loop. A
                // child may still cancel its own close, and true is returned regardless.
                foreach (Form child in MdiChildren)
                    child.Close();
            }
            return true;
        }

        /// <summary>
        /// Configure main form state.
        /// </summary>
        internal void Configure()
        {
            // Every step tolerates a null statusProvider. ActivateFeatures runs last and sets
            // Visible and Enabled again on every menu and tool item it processes, top-level menus
            // included.
            ResetTitleText();
            ResetOperateDate();
            ResetStatusInfo();
            ResetOnlineStatus();
            ResetContractState();
            ActivateFeatures();
        }

        /// <summary>
        /// Reset Text property.
        /// </summary>
        private void ResetTitleText()
        {
            // Example: title "App" and physician "X" give "App - [X]".
            Text = statusProvider == null || string.IsNullOrEmpty(statusProvider.PhysicianName)
                 ? Framework.Configuration.ApplicationTitle
                 : string.Format("{0} - [{1}]", Framework.Configuration.ApplicationTitle, statusProvider.PhysicianName);
        }

        /// <summary>
        /// Wykonuje pierwsze proces organizacji graficznej okna aplikacji.
        /// </summary>
        /// <param name="sender">Źródło zdarzenia <c>Load</c></param>
        /// <param name="e">Parametry zdarzenia <c>Load</c></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // This must run on the UI thread with the Windows Forms synchronization context
            // installed, or FromCurrentSynchronizationContext throws InvalidOperationException.
            // Tasks scheduled on it run on the UI thread.
            TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            Framework.Configuration.UiTaskScheduler = scheduler;
            Host.UiTaskScheduler = scheduler;
            ApplyColorTheme();
            // The container is visible from the designer, so this first toggle hides the status
            // grid and its splitter at startup.
            ToggleStatusGrid();
            LayoutOperateDate();
            ResetStatusInfo();
        }

        /// <summary>
        /// Layout operate date
        /// </summary>
        private void LayoutOperateDate()
        {
            Utils.ReparentControl(dataLabelOperateDate, toolStrip);
            // Places the label 6 pixels left of the editor. With the designer sizes, 651 - 89 - 6
            // = 556. The label now lives in the toolStrip, which starts at x 0, so the editor's
            // form coordinate still lines up.
            dataLabelOperateDate.Location = new System.Drawing.Point(dataEditorOperateDate.Left - dataLabelOperateDate.Width - 6, 6);
            // Both stay hidden until ResetOperateDate shows them during Configure.
            dataLabelOperateDate.Visible = false;
            dataEditorOperateDate.Visible = false;
        }

        /// <summary>
        /// Configure operate date.
        /// </summary>
        private void ResetOperateDate()
        {
            // DateTime.MinValue counts as no operate date, so today is shown.
            dataEditorOperateDate.Value = statusProvider == null || statusProvider.OperateDate == DateTime.MinValue
                                        ? DateTime.Today : statusProvider.OperateDate;
            dataLabelOperateDate.Visible = true;
            dataEditorOperateDate.Visible = true;
        }

        /// <summary>
        /// Configure status state.
        /// </summary>
        private void ResetStatusInfo()
        {
            statusUser.Text = statusProvider == null ? null : statusProvider.UserName;
            // The user label is hidden when there is no provider or the name is empty.
            statusUser.Visible = !string.IsNullOrEmpty(statusUser.Text);
            statusCompany.Image = Framework.Configuration.ApplicationIcon.ToBitmap();
            statusCompany.Text = Framework.Configuration.VersionInfo.CompanyName;
            statusCompany.ToolTipText = string.Format("{0}\n{1}",
                                        Framework.Configuration.VersionInfo.ProductName,
                                        Framework.Configuration.VersionInfo.LegalCopyright);
        }

        /// <summary>
        /// Add the <paramref name="feature"/> to the menu.
        /// </summary>
        /// <param name="feature">The feature definition.</param>
        internal void AddFeature(IShellFeature feature)
        {
            if (feature.MenuItem != null)
            {
                var newMenuItem = new ToolStripMenuItem(feature.MenuItem.Text, feature.MenuItem.Image);
                newMenuItem.Click += toolItem_Click;
                // Items whose availability is decided by a Behavior start disabled and are
                // switched on by ActivateFeatures.
                newMenuItem.Enabled = feature.Behavior == null; // do not enable if visibility is controlled by behavior
                newMenuItem.Tag = feature;
                switch (feature.MenuItem.Category)
                {
                    case MenuCategory.File:
                        AddMenuItem(menuFile.DropDownItems, newMenuItem, feature.MenuItem.Group, feature.MenuItem.Parent, menuFileSeparator);
                        // Shows the line between feature entries and Exit once File holds a
                        // feature. ActivateFeatures can hide it again.
                        menuFileSeparator.Visible = true;
                        break;
                    case MenuCategory.Reports:
                        AddMenuItem(menuReports.DropDownItems, newMenuItem, feature.MenuItem.Group, feature.MenuItem.Parent);
                        break;
                    case MenuCategory.Tools:
                        AddMenuItem(menuTools.DropDownItems, newMenuItem, feature.MenuItem.Group, feature.MenuItem.Parent);
                        break;
                    case MenuCategory.Help:
                        AddMenuItem(menuHelp.DropDownItems, newMenuItem, feature.MenuItem.Group, feature.MenuItem.Parent, menuHelpSeparator);
                        break;
                    default:
                        // An unknown category throws here, before the tool item of the same
                        // feature is added.
                        throw new ArgumentException("Property Category has wrong value!", "feature");
                }
            }
            if (feature.ToolItem != null)
            {
                // Tool items are created as ToolStripMenuItem, the only type ActivateFeatures
                // re-evaluates.
                var newToolItem = new ToolStripMenuItem(feature.ToolItem.Text, feature.ToolItem.Image);
                newToolItem.Click += toolItem_Click;
                newToolItem.ToolTipText = feature.ToolItem.Text;
                newToolItem.Enabled = feature.Behavior == null;                // do not enable if visibility is controlled by behavior
                newToolItem.Tag = feature;
                // Without an image the item shows its text. When only the image is shown, the
                // tooltip carries the text.
                if (feature.ToolItem.Image != null)
                    newToolItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
                AddToolItem(toolStrip.Items, newToolItem, feature.ToolItem.Group);
            }
        }

        /// <summary>
        /// Controls which menu items should be enabled.
        /// </summary>
        public void ActivateFeatures()
        {
            ActivateFeatures(menuStrip.Items);
            ActivateFeatures(toolStrip.Items);
        }

        /// <summary>
        /// Controls which menu subitems should be enabled.
        /// </summary>
        /// <param name="items">Menu items to process.</param>
        /// <returns><c>true</c> if any item is enabled.</returns>
        private bool ActivateFeatures(ToolStripItemCollection items)
        {
            bool anyEnabled = false;
            bool separatorVisible = false;
            // Walks the items from the bottom up, so on reaching a separator, separatorVisible
            // tells whether any enabled item lies below it before the next separator. A separator
            // with nothing enabled under it is hidden. Example: [A on, sep1, B off, sep2, C on]
            // leaves sep2 shown and sep1 hidden.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                var menuItem = items[i] as ToolStripMenuItem;
                if (menuItem != null)
                {
                    var feature = menuItem.Tag as IShellFeature;
                    // Only items tagged with a feature that has a Behavior are re-evaluated.
                    // Untagged items such as Exit or Themes keep the Enabled state they already
                    // have.
                    if (feature != null && feature.Behavior != null)
                    {
                        bool available = feature.Behavior.IsAvailable();
                        menuItem.Visible = available;
                        menuItem.Enabled = available;
                    }
                    if (menuItem.DropDownItems.Count > 0)
                    {
                        // A parent is shown and enabled only if at least one of its children ends
                        // up enabled, so a submenu whose features are all unavailable disappears
                        // with them.
                        bool dropDownEnabled = ActivateFeatures(menuItem.DropDownItems);
                        menuItem.Visible = dropDownEnabled;
                        menuItem.Enabled = dropDownEnabled;
                    }
                    else if (menuItem.Owner == menuStrip)
                    {
                        // A top-level menu with no entries, such as Reports or Tools when no
                        // feature was added to them, is hidden.
                        menuItem.Visible = false;
                        menuItem.Enabled = false;
                    }
                    separatorVisible |= menuItem.Enabled;
                    anyEnabled |= menuItem.Enabled;
                }
                var separator = items[i] as ToolStripSeparator;
                if (separator != null)
                {
                    separator.Visible = separatorVisible;
                    separatorVisible = false;
                }
            }
            // This second pass hides any separators that come before the first enabled item, so a
            // menu never opens with a divider at the top.
            for (int i = 0; i < items.Count; i++)
            {
                var menuItem = items[i] as ToolStripMenuItem;
                if (menuItem != null && menuItem.Enabled)
                    break;
                var separator = items[i] as ToolStripSeparator;
                if (separator != null)
                    separator.Visible = false;
            }
            return anyEnabled;
        }

        #endregion

        #region Add new menu item

        /// <summary>
        /// Add new menu item to the parent tool strip item.
        /// </summary>
        /// <param name="parentCollection">Parent menu item</param>
        /// <param name="newMenuItem">New menu item</param>
        /// <param name="groupIndex">Group index of the new menu item. 0-based.</param>
        /// <param name="parentText">Parent (pseudo) menu item Text.</param>
        /// <param name="separator">Default group separator.</param>
        /// <returns>Zero-based position of the menu item within the collection.</returns>
        private static int AddMenuItem(ToolStripItemCollection parentCollection, ToolStripItem newMenuItem, int groupIndex, string parentText, ToolStripSeparator separator = null)
        {
            // Groups are the runs of items between separators. The default separator passed in is
            // left out of the count, so new groups are always created above it.
            int groupCount = 0;
            ToolStripSeparator groupSeparator = separator;
            // A match before the increment means this separator closes the target group, and the
            // item is inserted just above it. A match after the increment means this separator
            // opens the target group, so it must be shown.
            foreach (var item in parentCollection.OfType<ToolStripSeparator>().Where(x => x != separator))
            {
                // promote parent separator
                if (groupIndex == groupCount)
                    groupSeparator = item;
                groupCount++;
                // resolve visibility
                if (groupIndex == groupCount)
                    item.Visible = true;
            }
            // Missing groups are filled with new separators placed above the default separator,
            // and only the last one, which opens the target group, is visible. Example: File
            // holding [menuFileSeparator, Exit] plus an item in group 2 gives [sep hidden, sep,
            // item, menuFileSeparator, Exit].
            while (groupIndex > groupCount)
            {
                groupCount++;
                AddSubItem(parentCollection, new ToolStripSeparator { Visible = groupIndex == groupCount }, separator);
            }

            // optional parent level
            if (!string.IsNullOrWhiteSpace(parentText))
            {
                // SingleOrDefault throws InvalidOperationException if two items share this text,
                // so parent texts must be unique per menu level.
                ToolStripMenuItem subMenu = parentCollection.OfType<ToolStripMenuItem>().SingleOrDefault(x => x.Text == parentText);
                if (subMenu == null)
                {
                    subMenu = new ToolStripMenuItem(parentText);
                    // A new submenu takes the group position. The feature item is then appended
                    // inside it, so the group index applies only at the outer level.
                    AddSubItem(parentCollection, subMenu, groupSeparator ?? separator);
                }
                parentCollection = subMenu.DropDownItems;
                groupSeparator = null;
            }
            return AddSubItem(parentCollection, newMenuItem, groupSeparator);
        }

        /// <summary>
        /// Add new tool item to the parent tool strip.
        /// </summary>
        /// <param name="parentCollection">Parent tool item</param>
        /// <param name="newToolItem">New tool item</param>
        /// <param name="groupIndex">Group index of the new tool item. 0-based.</param>
        /// <returns>Zero-based position of the tool item within the collection.</returns>
        private static int AddToolItem(ToolStripItemCollection parentCollection, ToolStripItem newToolItem, int groupIndex)
        {
            // This uses the same grouping as AddMenuItem but with no default separator, so an item
            // for the last existing group is appended at the end of the strip.
            int groupCount = 0;
            ToolStripSeparator groupSeparator = null;
            foreach (var item in parentCollection.OfType<ToolStripSeparator>())
            {
                // promote parent separator
                if (groupIndex == groupCount)
                    groupSeparator = item;
                groupCount++;
                // resolve visibility
                if (groupIndex == groupCount)
                    item.Visible = true;
            }
            while (groupIndex > groupCount)
            {
                groupCount++;
                AddSubItem(parentCollection, new ToolStripSeparator { Visible = groupIndex == groupCount });
            }

            return AddSubItem(parentCollection, newToolItem, groupSeparator);
        }

        /// <summary>
        /// Add new tool strip item to the drop down items of the parent tool strip item.
        /// </summary>
        /// <param name="parentCollection">Parent menu items.</param>
        /// <param name="newMenuItem">New menu item.</param>
        /// <param name="separator">Optional group separator.</param>
        /// <returns>Zero-based position of the menu item within the collection.</returns>
        private static int AddSubItem(ToolStripItemCollection parentCollection, ToolStripItem newMenuItem, ToolStripSeparator separator = null)
        {
            // Without a separator the item is appended, and Add returns its index.
            if (separator == null)
                return parentCollection.Add(newMenuItem);
            // Inserting at the separator's index puts the item at the end of its group and moves
            // the separator down one. The separator must be in this collection, because otherwise
            // IndexOf gives -1 and Insert throws ArgumentOutOfRangeException.
            var position = parentCollection.IndexOf(separator);
            parentCollection.Insert(position, newMenuItem);
            return position;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Confirms the form closing if required by settings.
        /// </summary>
        /// <param name="sender">Źródło zdarzenia <c>FormClosing</c></param>
        /// <param name="e">Parametry zdarzenia <c>FormClosing</c></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool enabled = Properties.Settings.Default.ConfirmAppClose;
            // Only a close started by the user is confirmed. Windows shutdown, Task Manager and
            // Application.Exit close without asking.
            if (enabled && e.CloseReason == CloseReason.UserClosing)
            {
                Log.WriteInfo("Confirm Application Close");
                string message = Properties.Resources.MessageConfirmApplicationClose;
                string checkbox = Properties.Resources.MessageDontShowThisAgain;
                string yes = Framework.Properties.Resources.ButtonYes;
                string cancel = Framework.Properties.Resources.ButtonCancel;
                bool cbChecked = false;
                string choice = Framework.Messages.ShowDialog(message, Application.ProductName
                                                , new[] { yes, cancel }, MessageIcons.Question
                                                , 1
                                                , string.Empty, checkbox, ref cbChecked);
                // Closing goes ahead only when Yes is chosen. Any other result cancels.
                e.Cancel = (choice != yes);
                // The checkbox choice is saved even when the user cancels the close.
                if (cbChecked)
                {
                    Properties.Settings.Default.ConfirmAppClose = false;
                    Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Removes closed child controllers.
        /// </summary>
        private void MainForm_MdiChildActivate(object sender, EventArgs e)
        {
            lock (this)
            {
                // ToList takes a copy because removing dictionary entries while enumerating it
                // would throw. MdiChildActivate is raised when a child is activated and also when
                // one closes.
                foreach (var item in childControllers.ToList().Where(item => item.Value.Disposing))
                {
                    childControllers.Remove(item.Key);
                    item.Value.Dispose();
                }
            }
        }

        /// <summary>
        /// Validate and change current operate date.
        /// </summary>
        private void dataEditorOperateDate_TextChanged(object sender, EventArgs e)
        {
            // An empty editor or a missing provider leaves the date unchecked.
            if (statusProvider == null || !dataEditorOperateDate.HasValue)
                return;
            DateTime oldDate = statusProvider.OperateDate;
            DateTime newDate = (DateTime)dataEditorOperateDate.Value;
            // Dates after today are refused before any contract check, and the previous date is
            // put back.
            if (newDate > DateTime.Today)
            {
                Messages.ShowWarning(Properties.Resources.MessageOperateDateGreaterThanToday);
                dataEditorOperateDate.Value = oldDate;
                return;
            }
            if (newDate != oldDate)
            {
                // The contract is checked only when the date actually changed. A valid date
                // refreshes the enabled state of the menus and tool strip.
                if (statusProvider.ValidateContract(statusProvider.UserId, statusProvider.UserName, newDate))
                    ResetContractState();
                else
                {
                    Messages.ShowWarning(Properties.Resources.MessageInvalidOperateDate);
                    // A rejected date is replaced by the previous date if that still passes, else
                    // by today if that passes. If neither passes, the rejected date stays in the
                    // editor.
                    if (statusProvider.ValidateContract(statusProvider.UserId, statusProvider.UserName, oldDate))
                        dataEditorOperateDate.Value = oldDate;
                    else if (statusProvider.ValidateContract(statusProvider.UserId, statusProvider.UserName, DateTime.Today))
                        dataEditorOperateDate.Value = DateTime.Today;
                }
            }
        }

        /// <summary>
        /// Zamyka program.
        /// </summary>
        /// <param name="sender">Źródło zdarzenia <c>Click</c></param>
        /// <param name="e">Parametry zdarzenia <c>Click</c></param>
        private void menuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows About dialog.
        /// </summary>
        /// <param name="sender">The origin of the <c>Click</c> event.</param>
        /// <param name="e">Event data.</param>
        private void menuHelpAbout_Click(object sender, EventArgs e)
        {
            ShowAboutBox();
        }

        /// <summary>
        /// Shows About dialog.
        /// </summary>
        /// <param name="sender">The origin of the <c>DoubleClick</c> event.</param>
        /// <param name="e">Event data.</param>
        private void statusCompany_DoubleClick(object sender, EventArgs e)
        {
            ShowAboutBox();
        }

        /// <summary>
        /// Shows user guide file.
        /// </summary>
        /// <param name="sender">The origin of the <c>Click</c> event.</param>
        /// <param name="e">Event data.</param>
        private void menuHelpUserGuide_Click(object sender, EventArgs e)
        {
            try
            {
                // The file name comes from settings, relative to the startup folder. Path.Combine
                // returns it unchanged if it is an absolute path.
                string userGuideFile = Path.Combine(Application.StartupPath, Properties.Settings.Default.UserGuideFileName);
                // Process.Start opens the document with its associated program. Failures such as a
                // missing association go to Err.Handle.
                if (File.Exists(userGuideFile))
                    System.Diagnostics.Process.Start(userGuideFile);
                else
                    Messages.ShowWarning(Properties.Resources.MessageUserGuideNotExist);
            }
            catch (Exception error)
            {
                Err.Handle(error);
            }
        }

        /// <summary>
        /// Displays theme dialog.
        /// </summary>
        /// <param name="sender">The origin of the <c>Click</c> event.</param>
        /// <param name="e">Event data.</param>
        private void menuWindowThemes_Click(object sender, EventArgs e)
        {
            ShowThemeDialog();
        }

        /// <summary>
        /// Cascades all MDI windows.
        /// </summary>
        /// <param name="sender">The origin of the <c>Click</c> event.</param>
        /// <param name="e">Event data.</param>
        private void menuWindowCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>
        /// Opens new child window.
        /// </summary>
        /// <param name="sender">The origin of the <c>Click</c> event.</param>
        /// <param name="e">Event data.</param>
        private void toolItem_Click(object sender, EventArgs e)
        {
            // Every item wired to this handler must carry its IShellFeature in Tag. The cast sits
            // outside the try, so an item without one throws here instead of showing an error
            // message.
            IShellFeature feature = (IShellFeature)((ToolStripItem)sender).Tag;
            try
            {
                switch (feature.ScreenStyle)
                {
                    case ScreenStyle.MdiChild:
                        OpenChildForm(feature);
                        break;
                    case ScreenStyle.ModalDialog:
                        OpenModalDialog(feature);
                        break;
                    default:
                        throw new NotSupportedException("The value of ScreenStyle is not supported!");
                }
            }
            catch (Exception error)
            {
                Messages.ShowError(string.Format(Properties.Resources.ErrorOpenningShellFeature, feature), error);
            }
        }

        /// <summary>
        /// Changes the online status.
        /// </summary>
        /// <param name="sender">The origin of the <c>DoubleClick</c> event.</param>
        /// <param name="e">Event data.</param>
        private void statusOnline_DoubleClick(object sender, EventArgs e)
        {
            ChangeOnlineStatus();
        }

        /// <summary>
        /// Change the online status.
        /// </summary>
        private void ChangeOnlineStatus()
        {
            IOnlineConnector connector = Host.Container.SafeResolve<IOnlineConnector>();
            // Double-clicks do nothing while the connector is busy or when none is registered.
            if (connector != null && !connector.IsBusy)
            {
                bool connected = connector.IsConnected;
                if (connected && !Messages.ShowConfirm(Properties.Resources.ConfirmGoOffline))
                    return;
                if (connected)
                    connector.Disconnect();
                else
                {
                    // Only a failed connect refreshes the label here.
                    if (!connector.Connect())
                        ResetOnlineStatus();
                }
            }
        }

        /// <summary>
        /// Sets online status to in progress.
        /// </summary>
        internal void SetWaitingStatus()
        {
            statusOnline.Image = Properties.Resources.Waiting;
            statusOnline.Text = Properties.Resources.ConnectingText;
            statusOnline.ForeColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Resets online status.
        /// </summary>
        internal void ResetOnlineStatus()
        {
            IOnlineConnector connector = Host.Container.SafeResolve<IOnlineConnector>();
            if (connector != null)
            {
                // The label is shown only when the setting allows it and at least one service
                // exists. It is enabled whenever a service exists.
                statusOnline.Visible = Properties.Settings.Default.ApplicationIsOnlineEnabled && connector.GetServicesCount() > 0;
                statusOnline.Enabled = connector.GetServicesCount() > 0;
                if (connector.IsOnline)
                {
                    statusOnline.Image = Properties.Resources.Online;
                    statusOnline.Text = Properties.Resources.OnlineText.ToUpperInvariant();
                    statusOnline.ForeColor = System.Drawing.Color.Blue;
                }
                else if (connector.IsOffline)
                {
                    // An offline connector that is still busy shows the waiting state rather than
                    // red offline.
                    if (connector.IsBusy)
                    {
                        SetWaitingStatus();
                    }
                    else
                    {
                        statusOnline.Image = Properties.Resources.Offline;
                        statusOnline.Text = Properties.Resources.OfflineText.ToUpperInvariant();
                        statusOnline.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    // Any state that is neither online nor offline shows the partial icon with the
                    // names from GetServicesNames.
                    statusOnline.Image = Properties.Resources.Partial;
                    statusOnline.Text = string.Join(", ", connector.GetServicesNames());
                    statusOnline.ForeColor = System.Drawing.Color.DarkOrange;
                }
            }
        }

        /// <summary>
        /// Opens modeless dialog.
        /// </summary>
        /// <param name="feature">Definicja okna aplikacji.</param>
        private void OpenChildForm(IShellFeature feature)
        {
            // When the feature has no entry, the default pair yields a null controller.
            IScreenController controller = childControllers.SingleOrDefault(item => item.Key == feature).Value;
            // A live window is only brought to the front. A new one is created when there is none
            // or it was closed or disposed (Mono raises no MdiChildActivate when a child closes).
            if (controller == null || controller.IsDisposed || controller.Disposing)
            {
                controller = feature.ShowChildForm(this);
                // A null controller means no window was opened, so nothing is stored or focused.
                if (controller == null)
                    return;
                childControllers[feature] = controller;
            }
            controller.Focus();
        }

        /// <summary>
        /// Opens modal dialog.
        /// </summary>
        /// <param name="feature">Definicja okna aplikacji.</param>
        private static void OpenModalDialog(IShellFeature feature)
        {
            feature.ShowDialog(null);
        }

        /// <summary>
        /// Toggles the status message grid.
        /// </summary>
        /// <param name="sender">The origin of the <c>DoubleClick</c> event.</param>
        /// <param name="e">Event data.</param>
        private void statusMessage_DoubleClick(object sender, EventArgs e)
        {
            ToggleStatusGrid();
        }

        /// <summary>
        /// Toggles the status message grid.
        /// </summary>
        /// <param name="sender">The origin of the <c>DoubleClick</c> event.</param>
        /// <param name="e">Event data.</param>
        private void statusProgress_DoubleClick(object sender, EventArgs e)
        {
            ToggleStatusGrid();
        }

        /// <summary>
        /// Shows or hides the status message grid.
        /// </summary>
        private void ToggleStatusGrid()
        {
            // Both controls take the same negated value, so the splitter never shows without the
            // grid.
            statusContainer.Visible = splitterStatusMessages.Visible = !statusContainer.Visible;
        }

        #endregion

        #region IColorTheme implementation

        /// <summary>
        /// Applies color theme to this form.
        /// </summary>
        private void ApplyColorTheme()
        {
            ApplyColors(this);
        }

        /// <summary>
        /// Applies color theme with custom form.
        /// </summary>
        public void ApplyColors(Form form)
        {
            // With no theme service registered, this does nothing.
            if (themeService != null)
                themeService.ApplyColors(form);
        }

        #endregion
    }
}
