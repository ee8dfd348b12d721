/*
 * Base for Crystal Reports based reports: derived classes supply names, validity dates, the report
 * document and its viewer form, and implement filtering by date range. The base class shows the
 * form and sets its title on load. In modeless mode it disposes itself when the form closes. It
 * exports to PDF only after ReportHasData has been set true, prints with default settings, clones
 * itself, and rewrites formula text in the main report or its subreports.
 */
using System;
using Fenrazo.Applications.Framework;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;

namespace Fenrazo.Applications.Shell.Reports.Crystal;

public abstract class BaseReport : IDisposable
{
    /// <summary>
    /// Both filter dates default to the date part of the current time, taken when the instance is
    /// created.
    /// </summary>
    private DateTime filterFrom = DateTime.Now.Date;
    private DateTime filterTo = DateTime.Now.Date;
    private int? reportSource = null;
    private bool reportHasData = false;
    /// <summary>
    /// Derived classes set this once their form exists; until then ReportHasData is stored without
    /// touching the form.
    /// </summary>
    protected bool isFormInitialized = false;

    public abstract string ReportName { get; }
    public abstract string ReportDescription { get; }
    public abstract DateTime ValidFrom { get; }
    public abstract DateTime? ValidTo { get; }
    public abstract ReportClass ReportInstance { get; }

    public abstract BaseReportForm ReportForm { get; }

    public abstract void FilterData(object sender, RefreshEventArgs e);
    public abstract void FilterData(DateTime startDate, DateTime endDate);

    public virtual DateTime FilterFrom { get => filterFrom; set => filterFrom = value; }
    public virtual DateTime FilterTo { get => filterTo; set => filterTo = value; }
    public virtual int? ReportSource { get => reportSource; set => reportSource = value; }

    public bool ReportHasData
    {
        get => reportHasData;
        set
        {
            // Forwarding to the form keeps its own data flag in step with this object; the form is
            // read through the abstract property on each set.
            if (isFormInitialized && ReportForm != null)
            {
                ReportForm.ReportHasData = value;
            }

            reportHasData = value;
        }
    }

    public int ReportBulkCount { get; protected set; }

    /// <summary>
    /// Unlike Show, no Closing handler is added here, so a modal report is not disposed by closing
    /// its form; each call subscribes the Load handler again.
    /// </summary>
    public virtual DialogResult ShowDialog()
    {
        ReportForm.Load += ReportForm_Load;

        return ReportForm.ShowDialog();
    }

    public virtual void Show()
    {
        ReportForm.Load += ReportForm_Load;
        // Closing the modeless form disposes this report, so it should not be reused after the
        // user closes it.
        ReportForm.Closing += ReportForm_Closing;

        ReportForm.Show();
    }

    private void ReportForm_Load(object sender, EventArgs e)
    {
        // Example: application title "T", report name "N" and description "D" give the caption "T
        // N [D]".
        ReportForm.Text = string.Format("{0} {1} [{2}]", Fenrazo.Applications.Framework.Configuration.ApplicationTitle, ReportName, ReportDescription);
    }

    private void ReportForm_Closing(object sender, CancelEventArgs e)
    {
        Dispose();
    }


    public virtual void PrintDocument()
    {
        // Uses new default PrinterSettings and PageSettings, so output goes to the system default
        // printer.
        ReportInstance.PrintToPrinter(new PrinterSettings(), new PageSettings(), false);
    }

    /// <summary>
    /// Export the report as a PDF to the application folder
    /// </summary>
    /// <returns>Returns the path of the exported file, or null when there was no data to export</returns>
    public virtual string ExportData()
    {
        // The file name is the report name plus ".pdf" in the startup folder, so names with
        // characters invalid in paths make this fail.
        string name = Path.Combine(Application.StartupPath, ReportName + ".pdf");

        // Nothing is written when there is no data, and then no path is returned.
        return ExportData(ExportFormatType.PortableDocFormat, name) ? name : null;
    }

    public virtual bool ExportData(string fileName)
    {
        return ExportData(ExportFormatType.PortableDocFormat, fileName);
    }

    public virtual bool ExportData(ExportFormatType fileFormat, string fileName)
    {
        // Reads the backing field, so only a prior set of ReportHasData to true allows export;
        // otherwise nothing is written and false is returned.
        if (reportHasData)
        {
            this.ReportInstance.ExportToDisk(fileFormat, fileName);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The extra number is ignored here; derived classes override this overload to use it.
    /// </summary>
    public virtual void FilterData(DateTime startDate, DateTime endDate, int reportNo)
    {
        FilterData(startDate, endDate);
    }

    /// <summary>
    /// Both extra numbers are ignored here and only the date range reaches the abstract FilterData.
    /// </summary>
    public virtual void FilterData(DateTime startDate, DateTime endDate, int reportNo, int otherParam)
    {
        FilterData(startDate, endDate);
    }

    public BaseReport CreateNew()
    {
        // MemberwiseClone is shallow: the copy shares every reference-typed field, including any
        // report document or form a derived class holds.
        return (BaseReport)this.MemberwiseClone();
    }

    public void Dispose()
    {
        // There is no finalizer; cleanup happens only through Dispose(bool) overrides in derived
        // classes, and the base version does nothing.
        Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    private bool ReportContainObject(string objectName)
    {
        // Linear search by exact, case-sensitive name over the main report's objects only, not its
        // subreports.
        for (int i = 0; i < ReportInstance.ReportDefinition.ReportObjects.Count; i++)
        {
            if (ReportInstance.ReportDefinition.ReportObjects[i].Name == objectName)
            {
                return true;
            }
        }
        return false;
    }

    private static bool SubreportContainObject(string objectName, ReportDocument subreport)
    {
        for (int i = 0; i < subreport.ReportDefinition.ReportObjects.Count; i++)
        {
            if (subreport.ReportDefinition.ReportObjects[i].Name == objectName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Applies string formatting to any Report or Subreport field 
    /// </summary>
    /// <param name="field">The name of the field in database</param>
    /// <param name="replacement">The string that inserts into field name</param>
    public virtual void StringFormatField(string field, string replacement)
    {
        FormulaFieldDefinition definition = null;
        // The main report is searched first; subreports are searched only when the field is not
        // found there, and then every subreport holding that name is changed.
        if (ReportContainObject(field) && ReportInstance.ReportDefinition.ReportObjects[field] != null)
        {
            // The object must be a field object whose data source is a formula; any other kind
            // throws InvalidCastException.
            definition =
                (FormulaFieldDefinition)((FieldObject)ReportInstance.ReportDefinition.ReportObjects[field]).DataSource;
            // The formula text is used as a format string. For example, "'Region: {0}'" with
            // "North" becomes "'Region: North'"; any other braces in the text must be doubled or
            // string.Format throws FormatException.
            definition.Text = string.Format(definition.Text, replacement);
        }
        else
        {
            FormulaFieldDefinition subreportDefinition;
            foreach (ReportDocument rd in ReportInstance.Subreports)
            {
                if (SubreportContainObject(field, rd))
                {
                    if (rd.ReportDefinition.ReportObjects[field] != null)
                    {
                        subreportDefinition =
                        (FormulaFieldDefinition)((FieldObject)rd.ReportDefinition.ReportObjects[field]).DataSource;
                        subreportDefinition.Text = string.Format(subreportDefinition.Text, replacement);
                    }
                }
            }
        }
    }


    public virtual void FilterData(ReportParameters parameters)
    {
        // Only the start and end dates of the parameters are passed on.
        FilterData(parameters.DateStart, parameters.DateEnd);
    }

    public virtual void FilterData(ReportParameters parameters, int reportNo)
    {
        // Routes to the three-argument overload, which derived classes may override to use
        // reportNo.
        FilterData(parameters.DateStart, parameters.DateEnd, reportNo);
    }
}
