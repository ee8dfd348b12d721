/*
 * Declares the failed-logins report and the menu feature that opens declared reports. The assembly
 * attribute registers FailedLoginsReport. When its month filter refreshes, FilterData turns the
 * picked month into a date range, reads that range's failed logins on the shared connection and
 * hands them to the report document. ReportsShellFeature lists the reports valid today in a
 * selector and creates the picked one from its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Attributes;
using Fenrazo.Applications.Shell.Features;
using Fenrazo.Applications.Shell.Reports.Crystal;
using Fenrazo.Applications.Shell.Reports.Crystal.Filters;
using Npgsql;
using ReportsConfiguration = Fenrazo.Applications.Shell.Reports.Configuration;

[assembly: DefinedReport(Class = typeof(Fenrazo.Applications.Shell.Example.FailedLoginsReport), ValidFromString = "2024-01-01")]

namespace Fenrazo.Applications.Shell.Example
{
    public class FailedLoginsDocument : ReportClass
    {
        public override string Name
        {
            // This name heads the report's lines, above one line for each row.
            get { return "Failed logins"; }
        }
    }

    /// <summary>
    /// The failed logins of the month picked in its filter.
    /// </summary>
    public class FailedLoginsReport : CommonReport
    {
        /// <summary>
        /// The last argument matches the date in the assembly attribute's ValidFromString.
        /// </summary>
        public FailedLoginsReport() : base("Failed logins", "Failed logins of a month", new FailedLoginsDocument(), new MonthYearFilterControl(), new DateTime(2024, 1, 1))
        {
        }

        public override void FilterData(object sender, RefreshEventArgs e)
        {
            var month = (DateTime)e.RefreshParameters["dateTimePickerMonth"];
            var year = (DateTime)e.RefreshParameters["dateTimePickerYear"];
            // Month and year come from two separate pickers, so a month picker on March with a
            // year picker on 2025 asks for the days of March 2025.
            FilterData(DateUtils.GetFirstDayOfMonth(year.Year, month.Month), DateUtils.GetLastDayOfMonth(year.Year, month.Month));
        }

        public override void FilterData(DateTime startDate, DateTime endDate)
        {
            var rows = new List<FailedLogin>();
            lock (Database.Connection)
            {
                // Same pattern as Sql.Execute: the lock keeps others off the shared connection,
                // and only a connection opened here is closed.
                var opened = Database.Open();
                try
                {
                    // BETWEEN includes both ends, so logins on the first and the last day of the
                    // range are read.
                    using (var command = new NpgsqlCommand("SELECT user_name, attempted_at FROM failed_logins WHERE operate_date BETWEEN @from AND @to ORDER BY attempted_at", Database.Connection))
                    {
                        command.Parameters.AddWithValue("from", startDate);
                        command.Parameters.AddWithValue("to", endDate);
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read()) rows.Add(new FailedLogin { AttemptedAt = reader.GetDateTime(1), OperateDate = startDate });
                        }
                    }
                }
                finally
                {
                    if (opened) Database.Close();
                }
            }
            // Only the attempt times reach the report document, one value per line.
            ReportInstance.SetDataSource(rows.Select(r => new { r.AttemptedAt }).ToList());
            // With no rows the report is marked as having no data.
            ReportHasData = rows.Count > 0;
        }
    }

    /// <summary>
    /// Reports > Reports...: picks one of the reports the modules declare and opens it.
    /// </summary>
    [FeatureLocalization]
    public class ReportsShellFeature : ShellFeature
    {
        public override ShellMenuItem MenuItem
        {
            get { return new ShellMenuItem { Text = Text, Category = MenuCategory.Reports }; }
        }

        public override ScreenStyle ScreenStyle
        {
            get { return ScreenStyle.ModalDialog; }
        }

        public override void ShowDialog(IWin32Window owner)
        {
            var reports = ReportsConfiguration.GetSortedList(DateTime.Today, DateTime.Today);
            // The value member is the name, so the picker's text after selection is a report name.
            using (var picker = new DataEditor { Style = DataEditorStyle.EllipsisEdit, SelectorText = Text, ListDisplayMember = "Name", ListValueMember = "Name" })
            {
                picker.ListDataSource = reports.Select(r => new { Name = r.ReportName, r.ReportDescription }).ToList();
                picker.DisplaySelector();
                // The picked text is matched back to its report by name; with equal names the
                // first one wins.
                var chosen = reports.FirstOrDefault(r => r.ReportName == picker.Text);
                // The report type is created through its parameterless constructor and must derive
                // from BaseReport.
                if (chosen.ReportClass != null)
                {
                    ((BaseReport)Activator.CreateInstance(chosen.ReportClass)).Show();
                }
            }
        }
    }
}
