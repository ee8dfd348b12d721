/*
 * Tests for framework helpers, plus two internal helpers that the other test classes share.
 * UseTestDatabase points Database at a local test database. Execute runs SQL on Database's shared
 * connection; it opens the connection only when it is closed and closes it only when it opened it.
 * The facts cover the date helpers, extraction of embedded configuration, the ownership rule of
 * Database.Open, sorting and filtering of a binding list view, and a parameterised query mapped
 * onto Row.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Fenrazo.Applications.Framework;
using Npgsql;
using Xunit;

namespace Fenrazo.Applications.Tests
{
    public class FrameworkTests
    {
        /// <summary>
        /// Row is the element type for both the in-memory list view test and the QuerySql test,
        /// where the columns id and user_name are expected to fill Id and UserName.
        /// </summary>
        public class Row
        {
            public int Id { get; set; }
            public string UserName { get; set; }
        }

        /// <summary>
        /// Tests that touch the database call this first; the arguments are the database name and
        /// then the host.
        /// </summary>
        internal static void UseTestDatabase()
        {
            Database.Initialize("fenrazo_tests", "localhost");
        }

        /// <summary>
        /// Runs SQL on the test database with name/value parameter pairs; its first value.
        /// </summary>
        internal static long Execute(string sql, params object[] parameters)
        {
            // Locking the shared connection object serialises this helper with any other code that
            // locks the same object.
            lock (Database.Connection)
            {
                // Open returns true only to the call that actually opened the connection, so a
                // call made while it is already open leaves it open for its owner.
                var opened = Database.Open();
                try
                {
                    using (var command = new NpgsqlCommand(sql, Database.Connection))
                    {
                        // Parameters arrive as pairs, a name at each even index and its value
                        // next; for example Execute(sql, "from", d1, "to", d2) binds @from and
                        // @to. An odd count fails on the last name.
                        for (var i = 0; i < parameters.Length; i += 2)
                        {
                            // A null value becomes DBNull.Value, which is how ADO.NET passes SQL
                            // NULL.
                            command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
                        }
                        // A statement that returns no row, such as a DELETE or INSERT batch, gives
                        // a null scalar, which becomes 0; count(*) arrives as a bigint and
                        // converts directly.
                        return Convert.ToInt64(command.ExecuteScalar() ?? 0L);
                    }
                }
                finally
                {
                    // The connection is closed only when this call opened it, so a caller already
                    // holding it open keeps it.
                    if (opened) Database.Close();
                }
            }
        }

        [Fact]
        public void DateUtilsGivesTheMonthBounds()
        {
            // 2024 is a leap year, so February ends on the 29th; the DateTime overload takes any
            // day of the month, here 2023-02-10, and gives the 28th.
            Assert.Equal(new DateTime(2024, 2, 1), DateUtils.GetFirstDayOfMonth(2024, 2));
            Assert.Equal(new DateTime(2024, 2, 29), DateUtils.GetLastDayOfMonth(2024, 2));
            Assert.Equal(new DateTime(2023, 2, 28), DateUtils.GetLastDayOfMonth(new DateTime(2023, 2, 10)));
        }

        [Fact]
        public void CheckDatePrecedenceRefusesOnlyALaterDate()
        {
            // Equal dates pass; only a start after the end is refused.
            Assert.True(Utils.CheckDatePrecedence(DateTime.Today, DateTime.Today));
            Assert.False(Utils.CheckDatePrecedence(DateTime.Today.AddDays(1), DateTime.Today));
        }

        [Fact]
        public void EmbeddedConfigurationIsReadOnlyWhereTheResourceIs()
        {
            // The test assembly embeds unity.config; the result points at a file written from that
            // resource, and the finally deletes it.
            var configuration = Configuration.GetEmbeddedConfiguration(GetType().Assembly, "unity.config");
            try
            {
                Assert.True(configuration.HasFile);
                Assert.Contains("<unity>", System.IO.File.ReadAllText(configuration.FilePath));
            }
            finally
            {
                System.IO.File.Delete(configuration.FilePath);
            }
            // Database's assembly has no such resource, and the result is null rather than an
            // empty configuration.
            Assert.Null(Configuration.GetEmbeddedConfiguration(typeof(Database).Assembly, "unity.config"));
        }

        [Fact]
        public void OpenReportsOwnershipOnlyToTheCallThatOpened()
        {
            UseTestDatabase();
            Assert.True(Database.Open());
            try
            {
                // A second Open while the connection is already open returns false, marking that
                // caller as not the owner; the connection stays open until the owner's Close.
                Assert.False(Database.Open());
                Assert.True(Database.IsOpen);
            }
            finally
            {
                Database.Close();
            }
            Assert.False(Database.IsOpen);
        }

        [Fact]
        public void BindingListViewSortsAndFilters()
        {
            var list = new[] { new Row { Id = 2, UserName = "bob" }, new Row { Id = 1, UserName = "alice" }, new Row { Id = 3, UserName = "carol" } }
                .AsQueryable().ToBindingListView();
            // Sorting by Id descending turns the input 2, 1, 3 into 3, 2, 1.
            list.ApplySort(new ListSortDescriptionCollection(new[] { new ListSortDescription(TypeDescriptor.GetProperties(typeof(Row))["Id"], ListSortDirection.Descending) }));
            Assert.Equal(new[] { 3, 2, 1 }, list.Cast<Row>().Select(r => r.Id));
            // The filter is expected to keep names containing "o" and to keep the current
            // descending Id order, so Id 3 comes before Id 2 and Id 1 is dropped.
            list.Filter = "UserName = 'o'";
            Assert.Equal(new[] { "carol", "bob" }, list.Cast<Row>().Select(r => r.UserName));
            // Removing the filter brings back all three rows.
            list.RemoveFilter();
            Assert.Equal(3, list.Count);
        }

        [Fact]
        public void QuerySqlRunsWithItsParameterAndMapsColumns()
        {
            UseTestDatabase();
            // The dictionary key "name" is bound to @name in the SQL, without the @ sign.
            var query = new QuerySql<Row>("SELECT id, user_name FROM users WHERE user_name = @name", new System.Collections.Generic.Dictionary<string, object> { { "name", "admin" } });
            var rows = query.ToBindingListView().Cast<Row>().ToList();
            Assert.Equal("admin", Assert.Single(rows).UserName);
            Assert.True(rows[0].Id > 0);
            // Loading the rows is expected to leave the connection closed again, since the query
            // opened it itself.
            Assert.False(Database.IsOpen);
        }
    }
}
