/*
 * Login backend contract. It checks credentials and returns a nullable integer, records failed
 * attempts and asks whether any fall within a window given in minutes, loads permissions, and
 * builds a principal for a user name.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Principal;

namespace Fenrazo.Applications.Shell.Services
{
    public interface ILoginProvider
    {
        int? CheckUserAccount(string userName, string password);

        void LogFailedLogin(string userName, string password, DateTime operateDate);

        bool HasFailedLogins(int minutes, DateTime operateDate);

        List<IPermission> GetUserPermissions(string userName);

        IPrincipal CreatePrincipal(string username);
    }
}
