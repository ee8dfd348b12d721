/*
 * Runs parameterised SQL on the shared application connection and reads appSettings values.
 * Execute locks the connection and opens it only if it was closed. It closes the connection again
 * only in that case, so an outer caller keeps its open connection.
 */
using System;
using System.Configuration;
using Fenrazo.Applications.Framework;
using Npgsql;

namespace Fenrazo.Applications
{
    /// <summary>
    /// Runs parameterised SQL on the application's connection, holding its lock.
    /// </summary>
    internal static class Sql
    {
        public static T Execute<T>(string sql, Func<NpgsqlCommand, T> run, params object[] parameters)
        {
            lock (Database.Connection)
            {
                var opened = Database.Open();
                try
                {
                    using (var command = new NpgsqlCommand(sql, Database.Connection))
                    {
                        for (var i = 0; i < parameters.Length; i += 2)
                        {
                            // Parameters come in name, value pairs: ("user", "x", "hash", null)
                            // binds @user to "x" and @hash to DBNull; an odd count throws at
                            // parameters[i + 1].
                            command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
                        }
                        // run executes inside the lock and before any close, so a reader must be
                        // read to its end there.
                        return run(command);
                    }
                }
                finally
                {
                    if (opened)
                    {
                        Database.Close();
                    }
                }
            }
        }

        /// <summary>
        /// A setting of the start's appSettings; empty when missing.
        /// </summary>
        public static string Setting(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
        }
    }
}
