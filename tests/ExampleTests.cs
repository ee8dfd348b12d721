/*
 * End-to-end tests that drive the real shell against the test database. The constructor loads the
 * modules, points the database layer at the test database and resets failed_logins to one row for
 * admin. The first test signs in as admin, opens the Users screen from its toolbar button and
 * walks its user grid, its failed-login details grid and its clear action. The other two pick the
 * declared "Failed logins" report by name, build it from its declared class by reflection, and
 * check its PDF export and its printing to the default printer.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell;
using Fenrazo.Applications.Shell.Example;
using Fenrazo.Applications.Shell.Features;
using Fenrazo.Applications.Shell.Reports.Crystal;
using Unity;
using Xunit;
using ReportsConfiguration = Fenrazo.Applications.Shell.Reports.Configuration;

namespace Fenrazo.Applications.Tests
{
    public class ExampleTests
    {
        public ExampleTests()
        {
            TestModules.Ensure();
            FrameworkTests.UseTestDatabase();
            // xUnit builds a new instance for each test, so this reset runs before every test and
            // undoes the clearing done by the Users test.
            FrameworkTests.Execute("DELETE FROM failed_logins; INSERT INTO failed_logins (user_name, operate_date) VALUES ('admin', current_date)");
        }

        [Fact]
        public void UsersScreenListsUsersWithTheirFailedLoginsAndClearsThem()
        {
            // The principal is the seeded admin user, so the screen runs as the same user whose
            // failed login was inserted.
            Thread.CurrentPrincipal = new LoginProvider().CreatePrincipal("admin");
            using (var main = new MainForm())
            {
                // The "Users" feature is resolved by name, so it must be registered by the modules
                // that TestModules.Ensure loads.
                main.AddFeature(Host.Container.Resolve<IShellFeature>("Users"));
                main.Show();
                var toolItem = ((ToolStrip)main.Controls.Find("toolStrip", true).Single()).Items.Cast<ToolStripItem>().Single(i => i.Text == "Users");
                // Clicking twice checks that a second click on an open screen opens no second one;
                // Assert.Single below fails otherwise.
                toolItem.PerformClick();
                toolItem.PerformClick();
                var screen = Assert.IsType<UsersForm>(Assert.Single(main.MdiChildren));
                // The grid is found by position as the first control of the list container, so a
                // layout that puts another control first breaks this cast.
                var users = (DataGridView)screen.ListViewContainer.ListContainer.Controls[0];
                Assert.Contains("admin", users.Rows.Cast<DataGridViewRow>().Select(r => ((User)r.DataBoundItem).UserName));
                // Moving the current cell to admin's row is expected to load that user's failed
                // logins into the details grid, which holds the one seeded row.
                users.CurrentCell = users.Rows.Cast<DataGridViewRow>().First(r => ((User)r.DataBoundItem).UserName == "admin").Cells[0];
                var failedLogins = (DataGridView)screen.ListViewContainer.DetailsContainer.ListContainer.Controls[0];
                Assert.Equal(1, failedLogins.RowCount);

                // Clear is checked twice: the table count must drop to 0, and the details grid
                // must show 0 rows, so the screen has to refresh its details after the action.
                var clear = screen.ListViewContainer.ActionContainer.Controls.OfType<Button>().Single(b => b.Name == "clearFailedLogins");
                Assert.True(clear.Enabled);
                clear.PerformClick();
                Assert.Equal(0, FrameworkTests.Execute("SELECT count(*) FROM failed_logins"));
                Assert.Equal(0, failedLogins.RowCount);
                screen.Close();

                // A closed screen opens anew, and only once.
                toolItem.PerformClick();
                toolItem.PerformClick();
                Assert.NotSame(screen, Assert.Single(main.MdiChildren));
            }
        }

        [Fact]
        public void FailedLoginsReportIsFoundShownAndExported()
        {
            // Using today as both bounds lists only reports valid today; Single fails if "Failed
            // logins" is missing or declared twice.
            var declared = ReportsConfiguration.GetSortedList(DateTime.Today, DateTime.Today).Single(r => r.ReportName == "Failed logins");
            // Activator.CreateInstance needs a public parameterless constructor on the declared
            // class.
            using (var report = (BaseReport)Activator.CreateInstance(declared.ReportClass))
            {
                // ReportForm is read before ReportHasData is asserted, and the test relies on that
                // read to fill the report.
                var form = report.ReportForm;
                Assert.True(report.ReportHasData);
                // A Guid file name keeps runs from colliding in the shared temp folder.
                var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
                Assert.True(report.ExportData(file));
                Assert.StartsWith("%PDF", File.ReadAllText(file));
                File.Delete(file);
            }
        }

        [Fact]
        public void FailedLoginsReportPrintsToTheDefaultPrinter()
        {
            // The default printer is the cups-pdf queue: it writes each job into ~/PDF.
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Files already in the folder are remembered, so the poll below sees only what this
            // print job writes.
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            var declared = ReportsConfiguration.GetSortedList(DateTime.Today, DateTime.Today).Single(r => r.ReportName == "Failed logins");
            using (var report = (BaseReport)Activator.CreateInstance(declared.ReportClass))
            {
                Assert.NotNull(report.ReportForm);
                Assert.True(report.ReportHasData);
                report.PrintDocument();
            }
            // The queue prints asynchronously.
            var printed = new string[0];
            // 150 tries of 200 ms wait up to 30 seconds for the job to appear.
            for (var i = 0; i < 150 && printed.Length == 0; i++)
            {
                Thread.Sleep(200);
                // Except drops the older files; while the folder does not exist yet, the previous
                // result is kept.
                printed = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Except(before).ToArray() : printed;
            }
            // Single fails if the queue wrote no new PDF or more than one in that window.
            Assert.StartsWith("%PDF", File.ReadAllText(Assert.Single(printed)));
        }
    }
}
