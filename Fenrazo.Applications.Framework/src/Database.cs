using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using Microsoft.Win32;
using Npgsql;

namespace Fenrazo.Applications.Framework
{
    /// <summary>
    /// Describes the databases a server holds for the application.
    /// </summary>
    public interface IDatabaseDescriptor
    {
        IEnumerable<string> GetDatabases(bool isPickerMode);

        string? GetDescription(string database);
    }

    /// <summary>
    /// The application's single database connection.
    /// </summary>
    public static class Database
    {
        private static readonly NpgsqlConnection connection = new NpgsqlConnection();

        /// <summary>
        /// The connection; also the lock object of its users.
        /// </summary>
        public static NpgsqlConnection Connection
        {
            get { return connection; }
        }

        public static bool IsInitilized
        {
            get { return !string.IsNullOrEmpty(connection.ConnectionString); }
        }

        public static bool IsOpen
        {
            get { return connection.State == System.Data.ConnectionState.Open; }
        }

        /// <summary>
        /// Connects to the configured database (appSettings ApplicationDatabase), else to the first
        /// one the descriptor lists; false when no connection can be made.
        /// </summary>
        public static bool Initialize(IDatabaseDescriptor databaseDescriptor)
        {
            try
            {
                var database = ConfigurationManager.AppSettings["ApplicationDatabase"]
                               ?? databaseDescriptor?.GetDatabases(isPickerMode: false).FirstOrDefault();
                Initialize(database, Configuration.ApplicationDataSource);
                Open();
                Close();
                return true;
            }
            catch (Exception exception) when (exception is NpgsqlException || exception is InvalidOperationException || exception is ArgumentException || exception is System.Net.Sockets.SocketException)
            {
                Err.Handle(exception);
                return false;
            }
        }

        /// <summary>
        /// Points the connection at the database <paramref name="databaseFile"/> on the server
        /// <paramref name="dataSource"/>.
        /// </summary>
        public static bool Initialize(string databaseFile, string dataSource)
        {
            Close();
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = dataSource,
                Database = databaseFile,
                Username = ConfigurationManager.AppSettings["DatabaseUser"],
                Password = ConfigurationManager.AppSettings["DatabasePassword"],
                Pooling = false
            };
            connection.ConnectionString = builder.ConnectionString;
            Configuration.ApplicationDataSource = dataSource;
            return true;
        }

        /// <summary>
        /// Opens the connection; true only when this call opened it.
        /// </summary>
        public static bool Open()
        {
            if (IsOpen)
            {
                return false;
            }
            connection.Open();
            return true;
        }

        public static void Close()
        {
            if (IsOpen)
            {
                connection.Close();
            }
        }

        /// <summary>
        /// True when the server is this machine.
        /// </summary>
        public static bool IsLocalDatasource()
        {
            var server = (Configuration.ApplicationDataSource ?? string.Empty).Split('\\', ',', ':')[0].Trim();
            return new[] { "", ".", "(local)", "localhost", "127.0.0.1", "::1", Environment.MachineName, Dns.GetHostName() }
                .Contains(server, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the registry lists a local SQL Server instance of that name.
        /// </summary>
        public static bool IsSqlServerInstalled(string instance)
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
                {
                    return key != null && key.GetValue(instance) != null;
                }
            }
            catch (Exception exception) when (exception is System.Security.SecurityException || exception is UnauthorizedAccessException || exception is System.IO.IOException)
            {
                return false;
            }
        }
    }
}
