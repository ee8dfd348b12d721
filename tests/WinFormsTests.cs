/*
 * Tests the WinForms shell module: theme fallback, the period and month-year filters, and the
 * login flow. Dialogs are answered through Ui, and a stub ILoginProvider is registered in the
 * shared container. Each test instance first runs TestModules.Ensure so the container holds the
 * modules' registrations. Several tests change process-wide state (settings, culture, the thread
 * principal, the database connection), which relies on test parallelization being disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell;
using Fenrazo.Applications.Shell.Enums;
using Fenrazo.Applications.Shell.Permissions;
using Fenrazo.Applications.Shell.Services;
using Fenrazo.Applications.Shell.WinForms.Filters;
using Fenrazo.Applications.Shell.WinForms.Forms;
using Fenrazo.Applications.Shell.WinForms.Services;
using Fenrazo.Applications.Shell.WinForms.Themes;
using Unity;
using Xunit;
using WinFormsSettings = Fenrazo.Applications.Shell.WinForms.Properties.Settings;

namespace Fenrazo.Applications.Tests
{
    public class WinFormsTests
    {
        public WinFormsTests()
        {
            TestModules.Ensure();
        }

        public class TestLoginProvider : ILoginProvider
        {
            public readonly List<string> FailedLogins = new List<string>();

            public int? CheckUserAccount(string userName, string password)
            {
                // Accepts one fixed user name and password pair, returning user id 7; any other
                // pair returns null.
                return userName == "ann" && password == "secret" ? 7 : (int?)null;
            }

            public void LogFailedLogin(string userName, string password, DateTime operateDate)
            {
                FailedLogins.Add(userName);
            }

            public bool HasFailedLogins(int minutes, DateTime operateDate)
            {
                // Ignores both arguments; any recorded failure counts.
                return FailedLogins.Any();
            }

            public List<IPermission> GetUserPermissions(string userName)
            {
                return new List<IPermission>();
            }

            public IPrincipal CreatePrincipal(string username)
            {
                return new UserPrincipal(7, username, GetUserPermissions(username));
            }
        }

        /// <summary>
        /// Returns a LoginDialog handler that fills the user and password editors and clicks
        /// "Acceder". The operate date editor is left unchanged when no date is given.
        /// </summary>
        private static Action<LoginDialog> Login(string user, string password, DateTime? date = null)
        {
            return dialog =>
            {
                Ui.Find<Framework.DataEditor>(dialog, "dataEditorUsername").Text = user;
                Ui.Find<Framework.DataEditor>(dialog, "dataEditorPassword").Text = password;
                if (date.HasValue) Ui.Find<Framework.DataEditor>(dialog, "dataEditorOperateDate").Value = date.Value;
                Ui.Click(dialog, "Acceder");
            };
        }

        [Fact]
        public void ThemeFallsBackFromCurrentToUserToDefaultToStandard()
        {
            var settings = WinFormsSettings.Default;
            var control = new Control();
            // Zero in both settings means no theme is chosen, so the standard theme is expected. A
            // user theme then wins over that, and a current theme wins over the user theme.
            settings.CurrentThemeColor = 0;
            settings.UserThemeColor = 0;
            Assert.Equal(new StandardThemeColors().Id, control.CurrentTheme());
            settings.UserThemeColor = control.ThemeIdByName("dark").Value;
            Assert.Equal(new DarkThemeColors().Id, control.CurrentTheme());
            settings.CurrentThemeColor = new LightThemeColors().Id;
            Assert.Equal(new LightThemeColors().Id, control.CurrentTheme());
            Assert.Equal("Light", control.ThemeNameById(control.CurrentTheme()));
            // Both settings are reset to zero so later tests start from the standard theme.
            settings.CurrentThemeColor = 0;
            settings.UserThemeColor = 0;
        }

        [Fact]
        public void FiltersGiveTheirBoundsAndMessages()
        {
            // Fixes the culture so the decorated message's dates have a known format.
            Configuration.SetupCulture("en-US");
            var period = new PeriodFilter();
            period.dataEditorStartDate.Value = new DateTime(2024, 1, 5);
            period.dataEditorEndDate.Value = null;
            var filters = period.GetFilters().ToDictionary(f => f.Key, f => f.Value);
            Assert.Equal(new DateTime(2024, 1, 5), filters[ValidPeriodFilter.ValidFrom]);
            // With the end date empty, ValidTo is left out and DecorateMessage returns the text
            // unchanged even though a start date is set.
            Assert.False(filters.ContainsKey(ValidPeriodFilter.ValidTo));
            Assert.Equal("Users", period.DecorateMessage("Users"));
            period.dataEditorEndDate.Value = new DateTime(2024, 2, 1);
            Assert.Equal("Users from 1/5/2024 to 2/1/2024", period.DecorateMessage("Users"));

            var monthYear = new Shell.WinForms.Filters.MonthYearFilter { Month = 2, Year = 2024 };
            filters = monthYear.GetFilters().ToDictionary(f => f.Key, f => f.Value);
            // ValidTo is the last day of the chosen month, day 29 for a leap-year February; Month
            // is given as its number.
            Assert.Equal(new DateTime(2024, 2, 29), filters[ValidPeriodFilter.ValidTo]);
            Assert.Equal(2, filters[Shell.Enums.MonthYearFilter.Month]);
            Assert.Equal("Users - 02/2024", monthYear.DecorateMessage("Users"));
        }

        [Fact]
        public void LoginRecordsAWrongPasswordAndSetsThePrincipalOnSuccess()
        {
            var provider = new TestLoginProvider();
            ((IUnityContainer)Host.Container).RegisterInstance<ILoginProvider>(provider);
            var yesterday = DateTime.Today.AddDays(-1);
            // The queue follows the dialogs in order: a wrong password, its error message, a
            // second login dialog, and the message raised inside that dialog's handler.
            using (var ui = new Ui()
                .On(Login("ann", "wrong"))
                .Answer("OK")
                .On<LoginDialog>(d =>
                {
                    // Clicking with a future date shows a modal message during the click. The
                    // timer answers it with the next queued handler, and then the same dialog is
                    // submitted again with yesterday's date.
                    Login("ann", "secret", DateTime.Today.AddDays(1))(d);
                    Login("ann", "secret", yesterday)(d);
                })
                .Answer("OK"))
            {
                var service = Host.Container.ResolveAll<IStartupService>().OfType<LoginStartupService>().Single();
                Assert.True(service.Run());
                // Only the wrong password is logged as a failed login; rejecting the future date
                // does not add an entry.
                Assert.Equal(new[] { "ann" }, provider.FailedLogins);
                Assert.Equal(new[] { "The user name or the password is wrong.", "The operate date cannot be later than today." }, ui.Messages);
                // After a successful run, the thread principal carries the provider's user id and
                // the operate date entered in the dialog.
                var principal = Assert.IsType<UserPrincipal>(Thread.CurrentPrincipal);
                Assert.Equal(7, principal.UserId);
                Assert.Equal(yesterday, principal.OperateDate);
            }
        }

        private sealed class TestDatabases : IDatabaseDescriptor
        {
            public IEnumerable<string> GetDatabases(bool isPickerMode)
            {
                return new[] { "fenrazo_tests" };
            }

            public string GetDescription(string database)
            {
                return "Test data";
            }
        }

        [Fact]
        public void LoginConnectsThePickedDatabaseWhenNoneIsInitialized()
        {
            // Closing and blanking the connection leaves Database uninitialized, so Display has to
            // connect to a database taken from the given descriptor.
            Database.Close();
            Database.Connection.ConnectionString = string.Empty;
            Configuration.ApplicationDataSource = "localhost";
            string user = string.Empty, password = string.Empty;
            var date = DateTime.Today;
            using (new Ui().On(Login("ann", "secret")))
            {
                Assert.True(LoginDialog.Display(ref user, ref password, ref date, new TestDatabases()));
            }
            Assert.True(Database.IsInitilized);
            // The connection ends up on the one database TestDatabases offers.
            Assert.Equal("fenrazo_tests", Database.Connection.Database);
        }

        [Fact]
        public void CancelledLoginEndsTheStart()
        {
            ((IUnityContainer)Host.Container).RegisterInstance<ILoginProvider>(new TestLoginProvider());
            using (new Ui().On<LoginDialog>(d => Ui.Click(d, "Cancelar")))
            {
                // Cancelling the login dialog makes Run return false.
                Assert.False(new LoginStartupService().Run());
            }
        }
    }
}
