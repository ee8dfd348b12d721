/*
 * A report window that pairs a filter panel with a Crystal Reports viewer. Refresh, from the
 * button or RefreshData, reads the filter controls into a RefreshEventArgs and raises
 * RefreshEvent. Handlers filter the data, may reject the input, and must set ReportHasData before
 * they return. The form then either shows ReportInstance in the viewer or clears it. BaseReport's
 * ReportHasData setter forwards to this form once it is marked initialized, and disposing the form
 * disposes whatever document the viewer holds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Reports.Properties;

namespace Fenrazo.Applications.Shell.Reports.Crystal
{
    /// <summary>
    /// Window with a filter panel and a report viewer. Clicking Refresh asks subscribers to filter
    /// the data and then shows the report.
    /// </summary>
    public class BaseReportForm : Form
    {
        public delegate void RefreshEventHandler(object sender, RefreshEventArgs e);

        /// <summary>
        /// Starts false, so until a handler sets it a refresh clears the viewer rather than showing
        /// the report.
        /// </summary>
        private bool reportHasData = false;

        /// <summary>
        /// The default period is the current month, from its first day to its last.
        /// </summary>
        public DateTime fromData = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        public DateTime toData = DateUtils.GetLastDayOfMonth(DateTime.Now);

        public bool RefreshViewer { get; set; }

        public ReportClass ReportInstance { get; private set; }

        /// <summary>
        /// Setting this does not touch the viewer; the value takes effect at the next refresh,
        /// which reads it after the handlers have run.
        /// </summary>
        public virtual bool ReportHasData
        {
            get { return reportHasData; }
            set { reportHasData = value; }
        }

        public BaseReportForm()
        {
            InitializeComponent();
            LocalizeComponent();
            // When this is true, refresh forces the viewer to reload the report after it is
            // assigned.
            RefreshViewer = true;
        }

        /// <summary>
        /// ReportInstance has a private setter, so only this constructor supplies it; a form built
        /// with the parameterless constructor ignores every refresh.
        /// </summary>
        public BaseReportForm(ReportClass report) : this()
        {
            if (report == null)
                throw new ArgumentNullException("report");

            ReportInstance = report;
        }

        private void LocalizeComponent()
        {
            Icon = Fenrazo.Applications.Framework.Configuration.ApplicationIcon;
            btnRefresh.Text = Resources.ButtonRefreshText;
        }

        /// <summary>
        /// The viewer's source is only ever ReportInstance or null here, so disposing the form also
        /// closes and disposes the report passed to the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The form owns the document shown in the viewer; it is closed and disposed along
                // with the form.
                if (reportViewer.ReportSource != null)
                {
                    ((ReportDocument)reportViewer.ReportSource).Close();
                    ((ReportDocument)reportViewer.ReportSource).Dispose();
                    reportViewer.ReportSource = null;
                }
            }
            base.Dispose(disposing);
        }

        #region private void InitializeComponent()
        // =========================================
        private void InitializeComponent()
        {
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.reportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.autohidePanel = new AutohidePanel();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.autohidePanel.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(751, 74);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // reportViewer
            // 
            this.reportViewer.ActiveViewIndex = -1;
            this.reportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.reportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            Application.DoEvents();
            this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer.Location = new System.Drawing.Point(0, 119);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.SelectionFormula = "";
            this.reportViewer.ShowCloseButton = false;
            this.reportViewer.ShowGroupTreeButton = false;
            this.reportViewer.ShowParameterPanelButton = false;
            this.reportViewer.ShowRefreshButton = false;
            this.reportViewer.Size = new System.Drawing.Size(644, 360);
            this.reportViewer.TabIndex = 2;
            this.reportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.reportViewer.ViewTimeSelectionFormula = "";
            // 
            // autohidePanel
            // 
            this.autohidePanel.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.autohidePanel.Controls.Add(this.tabPage1);
            this.autohidePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.autohidePanel.Location = new System.Drawing.Point(0, 0);
            this.autohidePanel.Multiline = true;
            this.autohidePanel.Name = "autohidePanel";
            this.autohidePanel.SelectedIndex = 0;
            this.autohidePanel.Size = new System.Drawing.Size(644, 119);
            this.autohidePanel.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabPage1.Controls.Add(this.btnRefresh);
            this.tabPage1.Controls.Add(this.panelFilter);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(636, 93);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Default";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(555, 67);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // panelFilter
            // 
            this.panelFilter.Location = new System.Drawing.Point(9, 9);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new System.Drawing.Size(619, 78);
            this.panelFilter.TabIndex = 2;
            // 
            // BaseReportForm
            // 
            this.ClientSize = new System.Drawing.Size(644, 479);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.autohidePanel);
            this.Name = "BaseReportForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BaseReportForm_FormClosed);
            this.Load += new System.EventHandler(this.BaseReportForm_Load);
            this.autohidePanel.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private AutohidePanel autohidePanel;
        protected System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer;
        private System.Windows.Forms.Button btnRefresh;
        public System.Windows.Forms.Panel panelFilter;
        #endregion

        public bool firstTime;
        private void BaseReportForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The check keeps the form from indexing into an empty tab collection.
                if (autohidePanel.TabCount > 0)
                {
                    // The label is applied when the form loads, replacing the placeholder tab text
                    // set in the designer.
                    autohidePanel.TabPages[0].Text = Resources.AutohidePanelLabel;
                }

                firstTime = true;
            }

            catch (InternalException ex)
            {
                // Only engine InternalException is handled here; the error is logged and the user
                // gets a warning instead of a crash while loading.
                Log.WriteError(ex);
                Messages.ShowWarning(Resources.ErrorDisplayingReport);
            }

        }

        private void BaseReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            firstTime = false;
        }

        public virtual RefreshEventArgs RefreshEventArgsInstance
        {
            get
            {
                // Values are keyed by control name and typed by control: DateTime for pickers,
                // decimal for NumericUpDown, bool for radio buttons, and SelectedValue for combo
                // boxes, which can be null. Other control types are skipped, and an empty filter
                // panel makes the Controls[0] lookup throw.
                Dictionary<string, object> refreshParameters = new Dictionary<string, object>();
                // Only the first child of the filter panel is scanned, so the filter controls must
                // sit inside a single container. A control name that appears twice throws on Add.
                foreach (Control ctrl in panelFilter.Controls[0].Controls)
                {
                    if (ctrl is DataEditor)
                    {
                        refreshParameters.Add(ctrl.Name, ((DataEditor)ctrl).Value);
                    }
                    else if (ctrl is DateTimePicker)
                    {
                        refreshParameters.Add(ctrl.Name, ((DateTimePicker)ctrl).Value);
                    }
                    else if (ctrl is NumericUpDown)
                    {
                        refreshParameters.Add(ctrl.Name, ((NumericUpDown)ctrl).Value);
                    }
                    else if (ctrl is GroupBox)
                    {
                        // Only direct children of a group box are checked, so radio buttons nested
                        // deeper are not collected.
                        foreach (Control subCtrl in ctrl.Controls)
                        {
                            // Each radio button in a group box is stored under its own name as a
                            // checked flag.
                            if (subCtrl is RadioButton)
                                refreshParameters.Add(subCtrl.Name, ((RadioButton)subCtrl).Checked);
                        }
                    }
                    else if (ctrl is ComboBox)
                    {
                        refreshParameters.Add(ctrl.Name, ((ComboBox)ctrl).SelectedValue);
                    }
                }

                return new RefreshEventArgs(refreshParameters);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            FireRefreshEvent();
        }

        public event RefreshEventHandler RefreshEvent;

        private void FireRefreshEvent()
        {
            try
            {
                // Nothing happens until a handler is attached and a report has been given to the
                // form.
                if (RefreshEvent != null && ReportInstance != null)
                {
                    // The arguments are built once before the handlers run, so every handler sees
                    // the same filter values and the same ValidInputData flag.
                    RefreshEventArgs args = RefreshEventArgsInstance;
                    RefreshEvent(this, args);

                    // Handlers can set ValidInputData to false to leave the viewer unchanged.
                    if (args.ValidInputData)
                    {
                        // This is read after the handlers return, so it reflects whatever a
                        // handler set during the event.
                        if (ReportHasData)
                        {
                            reportViewer.ReportSource = ReportInstance;
                            // The source is assigned before the tabs are hidden and drill-down is
                            // turned off; the optional reload happens last.
                            HideViewerTabs();
                            reportViewer.EnableDrillDown = false;
                            if (RefreshViewer)
                                reportViewer.RefreshReport();
                        }
                        else
                        {
                            // When there is no data, the viewer is cleared instead of showing a
                            // stale or empty report.
                            reportViewer.ReportSource = null;

                        }
                    }
                }
            }

            catch (InternalException ex)
            {
                // Engine errors during refresh are only logged, so the viewer stays as it was
                // without any message to the user.
                Log.WriteError(ex);
            }

            catch (System.Runtime.InteropServices.COMException ex)
            {
                // COM failures from the engine are logged and reported with a device warning.
                Log.WriteError(ex);

                Messages.ShowWarning(Resources.DeviceErrorAtDisplayingReport);
            }

            catch (Exception ex)
            {
                // Any other exception goes to the shared error handler.
                Err.Handle(ex);
            }
        }

        /// <summary>
        /// Lets code trigger the same refresh as the button. The tabs are hidden again afterwards,
        /// which also happens when there was no data or no handler.
        /// </summary>
        public void RefreshData()
        {
            FireRefreshEvent();
            HideViewerTabs();
        }

        private void HideViewerTabs()
        {
            foreach (Control ctrl in reportViewer.Controls)
            {
                // The viewer's page view is matched by type name. Its tab strip is shrunk to a 0
                // by 1 size so the tabs are hidden.
                if (string.Compare(ctrl.GetType().Name, "PageView", StringComparison.OrdinalIgnoreCase) == 0)
                {                 
                    if (ctrl.Controls.Count > 0)
                    {
                        // The first child of the page view is cast to TabControl, so a different
                        // first child throws InvalidCastException, which is not caught here.
                        TabControl tabControl = (TabControl)ctrl.Controls[0];
                        tabControl.ItemSize = new Size(0, 1);
                        tabControl.SizeMode = TabSizeMode.Fixed;
                        tabControl.Appearance = TabAppearance.Buttons;
                    }
                }
            }
        }

        private void HideViewerStatusBar()
        {
            foreach (Control ctrl in reportViewer.Controls)
            {
                if (string.Compare(ctrl.GetType().Name, "StatusBar", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    ctrl.Visible = false;
                }
            }
        }
    }
}
