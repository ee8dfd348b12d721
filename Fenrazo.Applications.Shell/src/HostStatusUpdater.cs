/*
 * Drives the main form's status controls. The status grid is bound to an in-memory list that holds
 * the newest message first. The database label follows the connection through a StateChange
 * subscription, which lasts from the constructor until Dispose. Every change to the form is made
 * through mainForm.InvokeEx.
 */
using System;
using System.ComponentModel;
using System.Data;
using Fenrazo.Applications.Framework;

namespace Fenrazo.Applications.Shell
{
    /// <summary>
    /// Updates the main window's status bar: the message and progress, the status grid that
    /// keeps every message, the database label and the online label.
    /// </summary>
    public class HostStatusUpdater : IDisposable
    {
        public class StatusEntry
        {
            public string Source { get; set; }
            public int? Percent { get; set; }
            public DateTime Date { get; set; }
            public string Message { get; set; }
        }

        private readonly MainForm mainForm;
        /// <summary>
        /// The grid is bound to this same list, so each inserted entry shows at once.
        /// </summary>
        private readonly BindingList<StatusEntry> entries = new BindingList<StatusEntry>();

        public HostStatusUpdater(MainForm mainForm)
        {
            this.mainForm = mainForm;
            mainForm.statusGridControl.DataSource = entries;
            mainForm.statusMessage.Text = string.Empty;
            mainForm.statusDatabase.Text = string.Empty;
            // Stays attached until Dispose removes it.
            Database.Connection.StateChange += OnDatabaseStateChange;
        }

        /// <summary>
        /// Shows the message (and progress when given) and adds it to the status grid.
        /// </summary>
        public void SetStatus(string source, string message, int? percent = null)
        {
            mainForm.InvokeEx(() =>
            {
                mainForm.statusMessage.Text = message;
                // The progress bar is hidden when no percent is given.
                mainForm.statusProgress.Visible = percent.HasValue;
                // The percent is clamped to 0..100: 150 shows 100, -5 shows 0, and null sets 0
                // while the bar is hidden.
                mainForm.statusProgress.Value = Math.Max(0, Math.Min(100, percent ?? 0));
                // Inserting at index 0 puts the newest message on top. The list is never trimmed,
                // so it grows with every call.
                entries.Insert(0, new StatusEntry { Source = source, Percent = percent, Date = DateTime.Now, Message = message });
            });
        }

        public void SetWaitingStatus()
        {
            mainForm.InvokeEx(mainForm.SetWaitingStatus);
        }

        public void ResetOnlineStatus()
        {
            mainForm.InvokeEx(mainForm.ResetOnlineStatus);
        }

        private void OnDatabaseStateChange(object sender, StateChangeEventArgs e)
        {
            // Skips the update when the form is already disposed or Database.IsInitilized is
            // false.
            if (mainForm.IsDisposed || !Database.IsInitilized) return;
            mainForm.InvokeEx(() =>
            {
                // Shows the database name and host, e.g. "sales @ dbserver".
                mainForm.statusDatabase.Text = string.Format("{0} @ {1}", Database.Connection.Database, Database.Connection.Host);
                mainForm.statusDatabase.Visible = true;
            });
        }

        public void Dispose()
        {
            Database.Connection.StateChange -= OnDatabaseStateChange;
        }
    }
}
