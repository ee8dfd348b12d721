/*
 * Checks logins against stored password hashes, records and counts failed logins, and builds the
 * principal with its permissions. Each method runs parameterised statements through Sql.Execute on
 * the shared connection. Passwords are only compared as the lowercase hex SHA-256 of their UTF-8
 * bytes, which Hash produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using Fenrazo.Applications.Shell.Permissions;
using Fenrazo.Applications.Shell.Services;

namespace Fenrazo.Applications
{
    /// <summary>
    /// Users with a SHA-256 password hash, their permissions and the failed logins.
    /// </summary>
    public class LoginProvider : ILoginProvider
    {
        public int? CheckUserAccount(string userName, string password)
        {
            // Returns the user's id when name and hash both match a row; with no row ExecuteScalar
            // returns null and so does this method.
            return Sql.Execute("SELECT id FROM users WHERE user_name = @user AND password_hash = @hash",
                command => command.ExecuteScalar() as int?,
                "user", userName, "hash", Hash(password));
        }

        public void LogFailedLogin(string userName, string password, DateTime operateDate)
        {
            // Only the date part of the operate date is stored, so HasFailedLogins can compare it
            // by equality.
            Sql.Execute("INSERT INTO failed_logins (user_name, operate_date) VALUES (@user, @date)",
                command => command.ExecuteNonQuery(),
                "user", userName ?? string.Empty, "date", operateDate.Date);
        }

        public bool HasFailedLogins(int minutes, DateTime operateDate)
        {
            // True when any failed login, of any user, has this operate date and was attempted
            // within the last minutes: with minutes 15, a row from 10 minutes ago counts and one
            // from 20 minutes ago does not.
            return Sql.Execute("SELECT EXISTS (SELECT 1 FROM failed_logins WHERE operate_date = @date AND attempted_at > now() - make_interval(mins => @minutes))",
                command => (bool)command.ExecuteScalar(),
                "date", operateDate.Date, "minutes", minutes);
        }

        public List<IPermission> GetUserPermissions(string userName)
        {
            return Sql.Execute("SELECT p.permission FROM user_permissions p JOIN users u ON u.id = p.user_id WHERE u.user_name = @user",
                command =>
                {
                    var permissions = new List<IPermission>();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each stored permission string becomes an ActionControllerPermission;
                            // an unknown user or one without rows gets an empty list.
                            permissions.Add(new ActionControllerPermission(reader.GetString(0)));
                        }
                    }
                    return permissions;
                },
                "user", userName);
        }

        public IPrincipal CreatePrincipal(string username)
        {
            var userId = Sql.Execute("SELECT id FROM users WHERE user_name = @user", command => command.ExecuteScalar() as int?, "user", username);
            // The id is null when no user has this name; the permissions are read by a second
            // statement.
            return new UserPrincipal(userId, username, GetUserPermissions(username));
        }

        private static string Hash(string password)
        {
            using (var sha = SHA256.Create())
            {
                // A null password hashes as the empty string; each of the 32 bytes becomes two hex
                // digits, so 0x0A gives "0a" and the result has 64 characters.
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)).Select(b => b.ToString("x2")));
            }
        }
    }
}
