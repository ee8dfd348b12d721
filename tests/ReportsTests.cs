/*
 * Tests for the Crystal reports layer. The four assembly-level DefinedReport attributes declare
 * sample reports: Alpha valid through 2020, Beta from 2021 with the dd.MM.yyyy date form, Gamma
 * with a refusing validator, and Delta with a custom filter. Their periods, validator and filter
 * drive the sorted-list test. The nested classes give a validator that returns false, a custom
 * filter source backed by a static list, a filter control whose validity the test sets, and a
 * minimal report that counts its refreshes. Other facts cover the attribute's date parsing, an
 * assembly compiled with an incomplete declaration, PDF concatenation with bookmarks, the filter
 * dialog, and how CommonReport gates refresh and export.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Fenrazo.Applications.Shell.Reports;
using Fenrazo.Applications.Shell.Reports.Crystal;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;
using ReportsConfiguration = Fenrazo.Applications.Shell.Reports.Configuration;
using ReportsSettings = Fenrazo.Applications.Shell.Reports.Properties.Settings;

[assembly: DefinedReport(ReportName = "Alpha", ValidFromString = "2020-01-01", ValidToString = "2020-12-31")]
[assembly: DefinedReport(ReportName = "Beta", ValidFromString = "01.01.2021")]
[assembly: DefinedReport(ReportName = "Gamma", ValidFromString = "2020-01-01", Validator = typeof(Fenrazo.Applications.Tests.ReportsTests.Refusing))]
[assembly: DefinedReport(ReportName = "Delta", ValidFromString = "2020-01-01", CustomFilter = "delta", CustomFilterTypeName = "Fenrazo.Applications.Tests.ReportsTests+CustomFilters")]

namespace Fenrazo.Applications.Tests
{
    public class ReportsTests
    {
        public ReportsTests()
        {
            TestModules.Ensure();
        }

        /// <summary>
        /// Returning false for every period keeps Gamma out of every list, even though its period
        /// is open.
        /// </summary>
        public class Refusing : IValidator
        {
            public bool Validate(DateTime validFrom, DateTime validTo)
            {
                return false;
            }
        }

        /// <summary>
        /// The report declaration finds this type by the name "ReportsTests+CustomFilters", where +
        /// is the reflection separator for nested types. InForce is static, so the test can switch
        /// the "delta" filter on and off, and the state carries across tests.
        /// </summary>
        public class CustomFilters : IRepostsListCustomFilters
        {
            public static readonly List<string> InForce = new List<string>();

            public IEnumerable<string> GetCustomFilters()
            {
                return InForce;
            }
        }

        /// <summary>
        /// The filter is a UserControl so it can be placed in the report form's filter panel; Valid
        /// alone decides IsInputValid.
        /// </summary>
        public class Filter : UserControl, IFilterValidator
        {
            public bool Valid;

            public bool IsInputValid()
            {
                return Valid;
            }
        }

        /// <summary>
        /// Rows is an empty ReportClass; the test gives it its data source in FilterData.
        /// </summary>
        public class Rows : ReportClass
        {
        }

        public class TestReport : CommonReport
        {
            public int Refreshes;

            /// <summary>
            /// The base receives the title, "rows", the report instance and the filter control that
            /// gates refreshing.
            /// </summary>
            public TestReport(Filter filter) : base("Test report", "rows", new Rows(), filter)
            {
            }

            /// <summary>
            /// This is the refresh handler: it counts calls and binds one anonymous row, so that
            /// export has data afterwards.
            /// </summary>
            public override void FilterData(object sender, RefreshEventArgs e)
            {
                Refreshes++;
                ReportInstance.SetDataSource(new[] { new { Name = "row one" } });
                ReportHasData = true;
            }

            public override void FilterData(DateTime startDate, DateTime endDate)
            {
            }
        }

        /// <summary>
        /// Names returns the report names in list order, so order is part of every comparison.
        /// </summary>
        private static string[] Names(DateTime from, DateTime to)
        {
            return ReportsConfiguration.GetSortedList(from, to).Select(r => r.ReportName).ToArray();
        }

        [Fact]
        public void SortedListAppliesValidatorsFiltersRejectionsAndPeriods()
        {
            CustomFilters.InForce.Clear();
            // From 2020-06-01 to 2020-12-30 only Alpha fits. Beta starts in 2021, Gamma is
            // refused, and Delta is hidden because InForce is empty.
            Assert.Equal(new[] { "Alpha" }, Names(new DateTime(2020, 6, 1), new DateTime(2020, 12, 30)));
            // The range from 2020-12-31 to 2021-01-01 touches Alpha's last day and Beta's first,
            // so a report is listed when its validity overlaps the range.
            Assert.Equal(new[] { "Alpha", "Beta" }, Names(new DateTime(2020, 12, 31), new DateTime(2021, 1, 1)));
            CustomFilters.InForce.Add("delta");
            // After 2021-01-01 Alpha has ended; Delta appears once its filter name is in force.
            Assert.Equal(new[] { "Beta", "Delta" }, Names(new DateTime(2021, 1, 2), new DateTime(2021, 2, 1)));
            // ApplicationRejectReports drops named reports even when they are valid; the finally
            // restores an empty collection because the settings are shared with later tests.
            ReportsSettings.Default["ApplicationRejectReports"] = new StringCollection { "Beta" };
            try
            {
                Assert.Equal(new[] { "Delta" }, Names(new DateTime(2021, 1, 2), new DateTime(2021, 2, 1)));
            }
            finally
            {
                ReportsSettings.Default["ApplicationRejectReports"] = new StringCollection();
            }
        }

        [Fact]
        public void CustomFilterWithoutItsTypeNameIsAnError()
        {
            // The assembly is written into the application folder, where the test expects the
            // report list to pick it up on its next scan.
            var file = Path.Combine(Application.StartupPath, "Fenrazo.Applications.BadReports.dll");
            var parameters = new System.CodeDom.Compiler.CompilerParameters(new[] { typeof(DefinedReportAttribute).Assembly.Location }, file);
            // The declaration sets CustomFilter without CustomFilterTypeName.
            var source = "[assembly: Fenrazo.Applications.Shell.Reports.Crystal.DefinedReport(ReportName = \"Bad\", ValidFromString = \"2020-01-01\", CustomFilter = \"x\")]";
            // An empty error list proves that the exception below comes from reading the
            // declaration, not from compiling it.
            Assert.Empty(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, source).Errors);
            try
            {
                Assert.Throws<System.Configuration.ConfigurationErrorsException>(() => Names(new DateTime(2020, 1, 1), new DateTime(2020, 1, 2)));
            }
            finally
            {
                // The file is deleted so that later list calls do not hit the bad declaration.
                File.Delete(file);
            }
        }

        [Fact]
        public void ReportDatesParseInBothFormats()
        {
            // Both yyyy-MM-dd and dd.MM.yyyy are accepted: "04.05.2021" is read day first, as 4
            // May 2021.
            var report = new DefinedReportAttribute { ValidFromString = "2020-02-03", ValidToString = "04.05.2021" };
            Assert.Equal(new DateTime(2020, 2, 3), report.ValidFrom);
            Assert.Equal(new DateTime(2021, 5, 4), report.ValidTo);
            // An empty string clears the end date, leaving ValidTo null, meaning no end.
            report.ValidToString = "";
            Assert.Null(report.ValidTo);
            // The setter parses at once, so an unsupported slash form throws on assignment, not on
            // the first read.
            Assert.Throws<FormatException>(() => report.ValidFromString = "2020/02/03");
        }

        /// <summary>
        /// The file has one chapter titled with the given text, which the concatenation test sees
        /// as a bookmark.
        /// </summary>
        private static string MakePdf(string title, int pages)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (var stream = new FileStream(file, FileMode.Create))
            {
                var document = new Document(PageSize.A4);
                PdfWriter.GetInstance(document, stream);
                document.Open();
                document.Add(new Chapter(new Paragraph(title), 1));
                // With pages = 2 there is one NewPage and one "page 2" paragraph, giving two
                // pages; with 1, both loops are skipped and only the title page remains.
                for (var i = 1; i < pages; i++) document.NewPage() ;
                for (var i = 1; i < pages; i++) document.Add(new Paragraph("page " + (i + 1)));
                document.Close();
            }
            return file;
        }

        [Fact]
        public void ConcatMergesInOrderShiftsBookmarksAndDeletesTheOriginals()
        {
            var first = MakePdf("One", 2);
            var second = MakePdf("Two", 1);
            var merged = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            // An earlier, longer file of that name is replaced, and the merged file is released.
            File.WriteAllBytes(merged, new byte[100000]);
            // The old 100000-byte file at the target path checks that ConcatToFile replaces its
            // content rather than writing over its start.
            PdfUtils.ConcatToFile(merged, new List<string> { first, second });
            // Opening with FileShare.None throws if ConcatToFile still holds the merged file.
            using (new FileStream(merged, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            // Ending in %%EOF after trimming shows that none of the stale zero bytes remain after
            // the PDF trailer.
            Assert.EndsWith("%%EOF", File.ReadAllText(merged).TrimEnd());
            var reader = new PdfReader(merged);
            Assert.Equal(3, reader.NumberOfPages);
            var bookmarks = SimpleBookmark.GetBookmark(reader);
            // Titles carry a prefix before their first space, so only the part after it is
            // compared.
            Assert.Equal(new[] { "One", "Two" }, bookmarks.Select(b => (string)b["Title"]).Select(t => t.Substring(t.IndexOf(' ') + 1)));
            // A Page entry starts with the page number; "Two" begins on page 3 because "One" fills
            // pages 1 and 2.
            Assert.Equal(new[] { "1", "3" }, bookmarks.Select(b => ((string)b["Page"]).Split(' ')[0]));
            // Both source files are expected to be deleted by the merge.
            Assert.False(File.Exists(first) || File.Exists(second));
            File.Delete(merged);
        }

        [Fact]
        public void FilterDialogHostsTheDeclarationTypeFilter()
        {
            // The filter is built for year 2024 and month 2.
            using (var dialog = new FilterDialog(new Shell.Reports.Crystal.Filters.SickLeaveNominalIndemnification(2024, 2)))
            {
                dialog.Show();
                var filter = dialog.Controls.OfType<Shell.Reports.Crystal.Filters.SickLeaveNominalIndemnification>().Single();
                Assert.Equal("Filter", dialog.Text);
                // The declaration-type editor lists its choices from a DataTable's Name column, in
                // this order.
                Assert.Equal(new[] { "Initial", "Rectificative" }, ((System.Data.DataTable)filter.dataEditorDeclarationType.ListDataSource).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Name"]));
                // The first date picker that Ui.All finds starts on the first day of the requested
                // month.
                Assert.Equal(new DateTime(2024, 2, 1), Ui.All<DateTimePicker>(filter).First().Value);
            }
        }

        [Fact]
        public void RefreshNeedsAValidFilterAndExportNeedsData()
        {
            FrameworkTests.UseTestDatabase();
            // The filter starts invalid, so opening the form must not refresh.
            var filter = new Filter { Valid = false };
            using (var report = new TestReport(filter))
            {
                // Reading ReportForm places the filter in the form's filter panel; with the filter
                // invalid, Refreshes stays 0.
                var form = report.ReportForm;
                Assert.Same(filter, form.panelFilter.Controls[0]);
                Assert.Equal(0, report.Refreshes);
                var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
                // Export without data returns false and creates no file.
                Assert.False(report.ExportData(file));
                Assert.False(File.Exists(file));

                filter.Valid = true;
                // Once the filter is valid, RefreshData runs FilterData exactly once.
                form.RefreshData();
                Assert.Equal(1, report.Refreshes);
                Assert.True(form.ReportHasData);
                Assert.True(report.ExportData(file));
                Assert.StartsWith("%PDF", File.ReadAllText(file));
                // GetLines gives the rendered text, which must include the row bound in
                // FilterData.
                Assert.Contains("row one", string.Join(" ", report.ReportInstance.GetLines()));
                File.Delete(file);
            }
        }
    }
}
