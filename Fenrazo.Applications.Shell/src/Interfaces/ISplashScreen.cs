/*
 * Disposable splash screen that can be shown, hidden and given status text.
 */
using System;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface ISplashScreen : IDisposable
    {
        void Show();

        void Hide();

        void SetStatus(string message);
    }
}
