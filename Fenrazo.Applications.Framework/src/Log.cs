using System;
using System.IO;
using System.Reflection;

namespace Fenrazo.Applications.Framework
{
    /// <summary>
    /// Writes time-stamped lines to the application's log file in the user's application data
    /// folder.
    /// </summary>
    public static class Log
    {
        private static readonly object SyncRoot = new object();

        public static string FileName
        {
            get
            {
                var name = (Assembly.GetEntryAssembly() ?? typeof(Log).Assembly).GetName().Name;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fenrazo", name + ".log");
            }
        }

        public static void WriteInfo(string message)
        {
            Write("INFO", message);
        }

        public static void WriteWarning(string message)
        {
            Write("WARN", message);
        }

        public static void WriteError(Exception exception)
        {
            Write("ERROR", exception == null ? null : exception.ToString());
        }

        private static void Write(string level, string message)
        {
            lock (SyncRoot)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                    File.AppendAllText(FileName, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-5} {2}{3}", DateTime.Now, level, message, Environment.NewLine));
                }
                catch (IOException)
                {
                    // A log that cannot be written must not stop the application.
                }
            }
        }
    }

    /// <summary>
    /// Central handler of unexpected errors: logs them and shows them to the user.
    /// </summary>
    public static class Err
    {
        public static void Handle(Exception exception)
        {
            Log.WriteError(exception);
            Messages.ShowError(exception.Message, exception);
        }
    }

    /// <summary>
    /// An error in the business rules; shown to the user as a warning.
    /// </summary>
    [Serializable]
    public class BusinessException : Exception
    {
        public BusinessException(string message) : base(message) { }
    }
}
