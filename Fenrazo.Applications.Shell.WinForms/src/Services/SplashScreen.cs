using System;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.WinForms.Forms;
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.WinForms.Services
{
    /// <summary>
    /// Owns at most one splash form. It is created lazily and disposed on Hide or Dispose.
    /// </summary>
    public class SplashScreen : ISplashScreen, IDisposable
    {
        #region Privated variables

        private SplashForm splashForm;

        #endregion

        #region Public methods

        public void Show()
        {
            // Inicializa si necesario
            if (splashForm == null)
                splashForm = new SplashForm();

            // Muestra y actualiza el formulario a partir de aqui
            splashForm.Show();
            // Handling the queued messages paints it, so the splash becomes visible even while
            // the calling thread is busy.
            splashForm.Update();
            System.Windows.Forms.Application.DoEvents();
        }
        public void Hide()
        {
            if (splashForm != null)
            {
                splashForm.Dispose();
                // Clearing the field makes the next Show create a fresh form.
                splashForm = null;
            }
        }
        public void SetStatus(string message)
        {
            // Status messages are dropped while no splash is shown.
            if (splashForm != null)
            {
                splashForm.SetMessage(message);
            }
        }
        #endregion

        #region Dispose method

        /// <summary>
        /// Repeat calls do nothing once the form is gone.
        /// </summary>
        public void Dispose()
        {
            if (splashForm != null)
            {
                splashForm.Dispose();
                splashForm = null;
            }
        }

        #endregion
    }
}
