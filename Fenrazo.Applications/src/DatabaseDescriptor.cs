/*
 * Finds the server's databases that hold the application's schema and reads a database's comment.
 * GetDatabases lists the non-template databases through the postgres database, then opens each one
 * and keeps only those in which public.users resolves. Every query goes through Query, which opens
 * its own unpooled connection. That connection is built from the application's connection string,
 * with host, database, user and password taken from the settings. A server error is logged and
 * yields an empty list, so a database whose check fails is left out.
 */
using System.Collections.Generic;
using System.Linq;
using Fenrazo.Applications.Framework;
using Npgsql;

namespace Fenrazo.Applications
{
    /// <summary>
    /// The databases of the server that hold the application's schema, described by their
    /// database comment.
    /// </summary>
    public class DatabaseDescriptor : IDatabaseDescriptor
    {
        public IEnumerable<string> GetDatabases(bool isPickerMode)
        {
            var databases = Query("postgres", "SELECT datname FROM pg_database WHERE NOT datistemplate ORDER BY datname", null);
            // to_regclass gives NULL when the table is missing, which Query stores as null, so
            // FirstOrDefault is null and the database is dropped.
            return databases.Where(database => Query(database, "SELECT to_regclass('public.users')::text", null).FirstOrDefault() != null).ToList();
        }

        public string? GetDescription(string database)
        {
            // shobj_description reads the comment set on the database; the result is null when the
            // database has no comment or when no database has that name.
            return Query("postgres", "SELECT shobj_description(oid, 'pg_database') FROM pg_database WHERE datname = @name", database).FirstOrDefault();
        }

        private static List<string> Query(string database, string sql, string name)
        {
            var builder = new NpgsqlConnectionStringBuilder(Database.Connection.ConnectionString)
            {
                Host = Configuration.ApplicationDataSource,
                Database = database,
                Username = Sql.Setting("DatabaseUser"),
                Password = Sql.Setting("DatabasePassword"),
                Pooling = false
            };
            var result = new List<string>();
            try
            {
                using (var connection = new NpgsqlConnection(builder.ConnectionString))
                using (var command = new NpgsqlCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("name", name ?? string.Empty);
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A SQL NULL is kept as a null entry rather than skipped, so callers
                            // can tell "no value" from "no row".
                            result.Add(reader.IsDBNull(0) ? null : reader.GetString(0));
                        }
                    }
                }
            }
            catch (NpgsqlException exception)
            {
                Log.WriteError(exception);
            }
            return result;
        }
    }
}
