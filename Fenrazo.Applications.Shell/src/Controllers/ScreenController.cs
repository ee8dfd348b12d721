using System;
using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.Controllers
{
    /// <summary>
    /// Opens a form as an MDI child and drives it: OnInitialize, OnSetupEventsBeforeBinding and
    /// OnLoadData run before it is shown in the parent's colour theme.
    /// </summary>
    public class ScreenController<TForm, TParameters> : IScreenController
        where TForm : Form, new()
        where TParameters : class, IScreenControllerParameters
    {
        public TForm Form { get; private set; }

        public TParameters Parameters { get; private set; }

        public bool Disposing { get; private set; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Creates the form as a child of <paramref name="mdiParent"/> and shows it.
        /// </summary>
        public IScreenController Show(Form mdiParent, TParameters parameters = null)
        {
            Parameters = parameters;
            Form = new TForm { MdiParent = mdiParent };
            Form.FormClosed += (sender, e) => Disposing = true;
            OnInitialize();
            OnSetupEventsBeforeBinding();
            OnLoadData();
            (mdiParent as Interfaces.IColorTheme)?.ApplyColors(Form);
            Form.Show();
            return this;
        }

        public void Focus()
        {
            if (Form.WindowState == FormWindowState.Minimized)
            {
                Form.WindowState = FormWindowState.Normal;
            }
            Form.Activate();
            Form.Focus();
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnSetupEventsBeforeBinding()
        {
        }

        protected virtual void OnLoadData()
        {
        }

        protected virtual void OnDispose()
        {
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            OnDispose();
            if (Form != null && !Form.IsDisposed)
            {
                Form.Dispose();
            }
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
