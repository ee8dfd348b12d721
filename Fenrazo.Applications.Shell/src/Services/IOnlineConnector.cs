/*
 * Connection contract with busy, connected, online and offline flags, connect and disconnect
 * calls, and the count and names of services.
 */
using System.Collections.Generic;

namespace Fenrazo.Applications.Shell.Services
{
    public interface IOnlineConnector
    {
        bool IsBusy { get; }
        bool IsConnected { get; }

        bool IsOnline { get; }
        bool IsOffline { get; }

        bool Connect();
        void Disconnect();

        int GetServicesCount();
        IEnumerable<string> GetServicesNames();
    }
}
