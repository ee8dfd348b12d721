using System;
using System.Threading;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Permissions;
using Fenrazo.Applications.Shell.Services;
using Fenrazo.Applications.Shell.WinForms.Forms;

namespace Fenrazo.Applications.Shell.WinForms.Services
{
    /// <summary>
    /// The login step: asks for the account until the login provider accepts it (a refused one
    /// is recorded as a failed login) and makes the user the current principal, with the
    /// operate date chosen in the dialog. Cancel ends the program.
    /// </summary>
    public class LoginStartupService : AbstractStartupService
    {
        public override StartupOrder Order
        {
            get { return StartupOrder.Login; }
        }

        public override bool Run()
        {
            var loginProvider = Host.Container.SafeResolve<ILoginProvider>();
            var databaseDescriptor = Host.Container.SafeResolve<IDatabaseDescriptor>();
            var userName = string.Empty;
            var password = string.Empty;
            var operateDate = DateTime.Today;
            while (LoginDialog.Display(ref userName, ref password, ref operateDate, databaseDescriptor))
            {
                if (loginProvider.CheckUserAccount(userName, password) == null)
                {
                    loginProvider.LogFailedLogin(userName, password, operateDate);
                    Messages.ShowWarning(Framework.Properties.Resources.MessageInvalidLogin);
                    password = string.Empty;
                    continue;
                }
                var principal = loginProvider.CreatePrincipal(userName);
                var userPrincipal = principal as UserPrincipal;
                if (userPrincipal != null)
                {
                    userPrincipal.OperateDate = operateDate;
                }
                Thread.CurrentPrincipal = principal;
                return true;
            }
            return false;
        }
    }
}
