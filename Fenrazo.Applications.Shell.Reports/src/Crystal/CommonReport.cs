using System;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using Fenrazo.Applications.Framework;

namespace Fenrazo.Applications.Shell.Reports.Crystal
{
        /// <summary>
        /// Base for reports that own a report instance and a filter control and show them in a
        /// lazily created form; disposing the report disposes all three.
        /// </summary>
        public abstract class CommonReport : BaseReport
        {
                #region Fields

                private readonly DateTime validFrom;

                private readonly Nullable<DateTime> validTo;

                private readonly string reportName;

                private readonly string reportDescription;

                private readonly Control filterControl;

                private BaseReportForm reportForm;

                private ReportClass reportInstance;

                #endregion

                #region Construction and destruction

                /// <summary>
                /// Initializes a new instance of the <see cref="CommonReport"/> class.
                /// </summary>
                /// <param name="reportName">The report name.</param>
                /// <param name="reportDescription">The report description.</param>
                /// <param name="reportInstance">The report instance.</param>
                /// <exception cref="ArgumentNullException">If one of the parameters is null</exception>
                /// <exception cref="ArgumentException">If an empty string is provided</exception>
                protected CommonReport(string reportName, string reportDescription, ReportClass reportInstance, Control filterControl)
                        : this(reportName, reportDescription, reportInstance, filterControl, new DateTime(2007, 1, 1)) // default: valid from
                { }

                /// <summary>
                /// Initializes a new instance of the <see cref="CommonReport"/> class.
                /// </summary>
                /// <param name="reportName">The report name.</param>
                /// <param name="reportDescription">The report description.</param>
                /// <param name="reportInstance">The report instance.</param>
                /// <param name="validFrom">The start date from which the report is valid.</param>
                /// <param name="validTo">The end date until when the report is valid (can be null).</param>
                /// <param name="filterControl">The filter control (is displayed for the report form).</param>
                /// <exception cref="ArgumentNullException">If one of the parameters is null</exception>
                /// <exception cref="ArgumentException">If an empty string is provided</exception>
                protected CommonReport(string reportName, string reportDescription, ReportClass reportInstance, Control filterControl, DateTime validFrom, Nullable<DateTime> validTo = null)
                {
                        // Description is not checked, so a null description is allowed and the
                        // ReportDescription property maps it to an empty string.
                        if (reportName == null)
                        {
                                throw new ArgumentNullException("reportName");
                        }
                        if (reportName.Length == 0)
                        {
                                throw new ArgumentException("Empty string not accepted", "reportName");
                        }
                        if (reportInstance == null)
                        {
                                throw new ArgumentNullException("reportInstance");
                        }
                        if (filterControl == null)
                        {
                                throw new ArgumentNullException("filterControl");
                        }

                        // The description may be null; only the name, report instance and filter
                        // control are required.
                        this.reportInstance = reportInstance;
                        this.filterControl = filterControl;

                        this.reportName = reportName;
                        this.reportDescription = reportDescription;
                        this.validFrom = validFrom;
                        this.validTo = validTo;
                }

                #endregion

                #region Properties

                protected Control FilterControl
                {
                        get { return filterControl; }
                }

                /// <summary>
                /// Gets the name of the report.
                /// </summary>
                /// <value>Gets the name of the report.</value>
                public override string ReportName
                {
                        get { return reportName; }
                }

                /// <summary>
                /// Gets the description of the report.
                /// </summary>
                /// <value>The description of the report.</value>
                public override string ReportDescription
                {
                        get { return reportDescription ?? string.Empty; }
                }

                /// <summary>
                /// Gets the validity start of the report.
                /// </summary>
                /// <value>The validity start of the report.</value>
                public override DateTime ValidFrom
                {
                        get { return validFrom; }
                }

                /// <summary>
                /// Gets the validity end of the report.
                /// </summary>
                /// <value>The validity end of the report.</value>
                public override Nullable<DateTime> ValidTo
                {
                        get { return validTo; }
                }

                /// <summary>
                /// Gets the instance of the report.
                /// </summary>
                /// <value>Gets the instance of the report.</value>
                public override ReportClass ReportInstance
                {
                        get { return reportInstance; }
                }

                /// <summary>
                /// Gets the report form.
                /// </summary>
                /// <value>The report form.</value>
                public override BaseReportForm ReportForm
                {
                        get
                        {
                                // The form is built once on first access and reused; Dispose
                                // clears the field, so a later access would build a new form
                                // around a null report instance.
                                if (reportForm == null)
                                {
                                        reportForm = new BaseReportForm(reportInstance);
                                        // Subscribe before the first RefreshData call below so the
                                        // initial load already goes through validation and
                                        // FilterData.
                                        reportForm.RefreshEvent += ReportFormRefreshEvent;

                                        reportForm.Text = reportName;
                                        reportForm.MinimumSize = new System.Drawing.Size(645, 550);
                                        reportForm.WindowState = FormWindowState.Maximized;

                                        // The constructor rejects a null filter control, so this
                                        // check only matters if a derived class changes that.
                                        if (filterControl != null)
                                        {
                                                // A name is given to an unnamed filter so it can be
                                                // found in the panel's Controls by key.
                                                if (string.IsNullOrEmpty(filterControl.Name))
                                                {
                                                        filterControl.Name = "Filter";
                                                }

                                                // Derived classes adjust the filter before it is
                                                // added to the panel and before the first refresh
                                                // reads its values.
                                                ConfigureFilter(filterControl);
                                                reportForm.panelFilter.Controls.Add(filterControl);
                                        }

                                        // Loads data once at creation, so the form opens with data
                                        // for the filter's default values.
                                        reportForm.RefreshData();
                                        isFormInitialized = true;
                                }

                                return reportForm;
                        }
                }

                #endregion

                #region Private methods

                /// <summary>
                /// Serializes refreshes on the shared connection object, so two reports cannot use
                /// it at the same time.
                /// </summary>
                private void ReportFormRefreshEvent(object sender, RefreshEventArgs e)
                {
                        var lockTaken = false;

                        // The connection is read once so that Enter and Exit always use the same
                        // object, even if Database.Connection changes during the refresh.
                        var dbConnection = Database.Connection;
                        try
                        {
                                // The lockTaken overload lets the outer finally release the lock
                                // only if it was actually acquired, even when Enter is
                                // interrupted.
                                System.Threading.Monitor.Enter(dbConnection, ref lockTaken);
                                // The connection is closed afterwards only when this call opened
                                // it, so a connection that was already open stays open for its
                                // owner.
                                var isDbOpened = Database.Open();

                                try
                                {
                                        if (filterControl is IFilterValidator)
                                        {
                                                var validator = (IFilterValidator)filterControl;

                                                // With invalid input the refresh is cancelled
                                                // through the event args and FilterData is skipped,
                                                // but the finally blocks still close the database
                                                // and release the lock.
                                                if (!validator.IsInputValid())
                                                {
                                                        // stops the event propagation; not valid data has been provided
                                                        e.ValidInputData = false;
                                                        return;
                                                }
                                        }

                                        FilterData(sender, e);
                                }
                                finally
                                {
                                        // Closing comes before the lock is released, so no other
                                        // thread sees a connection left half in use.
                                        if (isDbOpened)
                                        {
                                                Database.Close();
                                        }
                                }
                        }
                        finally
                        {
                                if (lockTaken)
                                {
                                        System.Threading.Monitor.Exit(dbConnection);
                                }
                        }
                }

                /// <summary>
                /// Configures the filter options.
                /// </summary>
                /// <param name="control">The control that contains the filter.</param>
                protected virtual void ConfigureFilter(Control control)
                { }

                #endregion

                #region IDisposable / BaseReport/ CommonReport implementation

                /// <summary>
                /// Does not call base.Dispose, so any cleanup in BaseReport is not run from here.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                        if (disposing && reportForm != null)
                        {
                                // The form is disposed first because it holds the report instance;
                                // the filter control is disposed separately, even after it was
                                // added to the form's panel.
                                reportForm.Dispose();
                                reportForm = null;
                        }

                        if (disposing && filterControl != null)
                        {
                                filterControl.Dispose();
                        }

                        if (disposing && reportInstance != null)
                        {
                                // Close runs before Dispose so the Crystal engine releases the
                                // loaded report document before its resources are freed.
                                reportInstance.Close();
                                reportInstance.Dispose();
                                reportInstance = null;
                        }
                }

                #endregion
        }
}
