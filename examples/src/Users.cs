/*
 * Builds the Users screen: a list of users above a list of the selected user's failed logins,
 * limited by a period filter. UsersShellFeature creates a details screen controller that names the
 * two list services by their Name values, "Users" and "FailedLogins". It gives one PeriodFilter
 * both to the screen as its filter control and to the parameters. The failed-logins service reads
 * the selected user from its filter and the period from those parameters. The users service
 * deletes a user's failed logins as its default action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Framework.Attributes;
using Fenrazo.Applications.Shell.Attributes;
using Fenrazo.Applications.Shell.Controllers;
using Fenrazo.Applications.Shell.Enums;
using Fenrazo.Applications.Shell.Features;
using Fenrazo.Applications.Shell.Interfaces;
using Fenrazo.Applications.Shell.Permissions;
using Fenrazo.Applications.Shell.Services;
using Fenrazo.Applications.Shell.WinForms.Filters;
using Fenrazo.Applications.Shell.WinForms.ListViews;
using Npgsql;

namespace Fenrazo.Applications.Shell.Example
{
    public class User
    {
        /// <summary>
        /// Id has no ColumnLocalization, unlike the two properties below, which carry the column
        /// order and width.
        /// </summary>
        public int Id { get; set; }

        [ColumnLocalization(Order = 0, Width = 120)]
        public string UserName { get; set; }

        [ColumnLocalization(Order = 1, Width = 240)]
        public string FullName { get; set; }
    }

    public class FailedLogin
    {
        [ColumnLocalization(Order = 0, Width = 160)]
        public DateTime AttemptedAt { get; set; }

        [ColumnLocalization(Order = 1, Width = 120)]
        public DateTime OperateDate { get; set; }
    }

    /// <summary>
    /// The screen's parameters: the period that filters the failed logins.
    /// </summary>
    public class UsersScreenParameters : IScreenControllerParameters
    {
        /// <summary>
        /// The same PeriodFilter instance is also on the screen as its filter control, so the
        /// period read here is the one the user sets.
        /// </summary>
        public PeriodFilter Period { get; set; }
    }

    /// <summary>
    /// The users; double-click or the button clears the selected user's failed logins.
    /// </summary>
    public class UsersListViewService : AbstractQuerySqlListViewService<User>
    {
        public override string Name { get { return "Users"; } }
        public override string ReportTitle { get { return "Users"; } }
        public override string ReportFilename { get { return "users"; } }

        public override IQuerySql<User> GetQuerySql(FiltersCollection filter = null)
        {
            // The filter is ignored: every user is listed, ordered by name.
            return new QuerySql<User>("SELECT id, user_name, full_name FROM users ORDER BY user_name");
        }

        [ActionMethod(UnqiueName = "clearFailedLogins", IsDefault = true)]
        [ActionPermission("ClearFailedLogins")]
        public bool ClearFailedLogins(User user)
        {
            // Same lock and open-only-if-closed pattern as Sql.Execute, since the connection is
            // shared.
            lock (Database.Connection)
            {
                var opened = Database.Open();
                try
                {
                    // Every failed login of the user name is deleted, whatever its operate date.
                    using (var command = new NpgsqlCommand("DELETE FROM failed_logins WHERE user_name = @user", Database.Connection))
                    {
                        command.Parameters.AddWithValue("user", user.UserName);
                        command.ExecuteNonQuery();
                    }
                }
                finally
                {
                    if (opened) Database.Close();
                }
            }
            // Returns true whether or not any rows were deleted.
            return true;
        }
    }

    /// <summary>
    /// The failed logins of the selected user within the screen's period.
    /// </summary>
    public class FailedLoginsListViewService : AbstractQuerySqlListViewService<FailedLogin>, IListViewService<UsersScreenParameters>
    {
        public override string Name { get { return "FailedLogins"; } }
        public override string ReportTitle { get { return "Failed logins"; } }
        public override string ReportFilename { get { return "failed-logins"; } }

        public UsersScreenParameters Parameters { get; set; }

        public override IQuerySql<FailedLogin> GetQuerySql(FiltersCollection filter = null)
        {
            var user = filter?[ItemFilterEnum.Item] as User;
            // With no selected user, no query is made.
            if (user == null) return null;
            // Missing parameters or a missing period give an empty filter collection in their
            // place.
            var period = Parameters?.Period?.GetFilters() ?? new FiltersCollection();
            // A null bound makes its IS NULL test true and leaves that side open: with only from
            // set to 1 March, every login from 1 March on is listed, newest first.
            return new QuerySql<FailedLogin>(
                "SELECT attempted_at, operate_date FROM failed_logins WHERE user_name = @user " +
                "AND (@from IS NULL OR operate_date >= @from) AND (@to IS NULL OR operate_date <= @to) ORDER BY attempted_at DESC",
                new Dictionary<string, object> { { "user", user.UserName }, { "from", period[ValidPeriodFilter.ValidFrom] }, { "to", period[ValidPeriodFilter.ValidTo] } });
        }
    }

    public class UsersForm : Form, IListViewForm<DetailsListViewControl>
    {
        public UsersForm()
        {
            // ListViewContainer is the member IListViewForm<DetailsListViewControl> requires; the
            // control fills the whole form.
            ListViewContainer = new DetailsListViewControl { Dock = DockStyle.Fill };
            Controls.Add(ListViewContainer);
            Size = new System.Drawing.Size(720, 480);
        }

        public DetailsListViewControl ListViewContainer { get; private set; }
    }

    /// <summary>
    /// Tools > Users: the users with their failed logins.
    /// </summary>
    [FeatureLocalization]
    public class UsersShellFeature : ShellFeature
    {
        public override ShellMenuItem MenuItem
        {
            get { return new ShellMenuItem { Text = Text, Category = MenuCategory.Tools }; }
        }

        public override ShellToolItem ToolItem
        {
            get { return new ShellToolItem { Text = Text }; }
        }

        public override IScreenController ShowChildForm(Form mdiParent)
        {
            // The period is created first so that one instance is both the screen's filter control
            // and the parameters' Period.
            var period = new PeriodFilter();
            var controller = new DetailsListViewScreenController<ActionsListViewController<DetailsListViewControl, UsersScreenParameters>, DetailsListViewControl, UsersForm, UsersScreenParameters>(
                new[] { "Users" }, new[] { "FailedLogins" }) { FilterControls = new[] { period } };
            var screen = controller.Show(mdiParent, new UsersScreenParameters { Period = period });
            // The form takes the feature's menu text as its title.
            controller.Form.Text = Text;
            return screen;
        }
    }
}
