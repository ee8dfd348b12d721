/*
 * Ties action methods to named permissions and checks them against the thread's current principal.
 * ActionPermissionAttribute creates an ActionControllerPermission. Its Demand takes
 * Thread.CurrentPrincipal as a UserPrincipal and throws SecurityException unless one of the user's
 * permissions has the same name. Names are compared ordinally, ignoring case, both here and in
 * IsInRole.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Principal;
using System.Threading;

namespace Fenrazo.Applications.Shell.Permissions
{
    /// <summary>
    /// Requires the named action permission for an action method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public class ActionPermissionAttribute : Attribute
    {
        public ActionPermissionAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IPermission CreatePermission()
        {
            return new ActionControllerPermission(Name);
        }
    }

    /// <summary>
    /// The right to run the named action; a user holds it when the login provider lists it.
    /// </summary>
    public class ActionControllerPermission : IPermission
    {
        public ActionControllerPermission(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public bool IsAllowed(UserPrincipal principal)
        {
            // A null principal is refused. Otherwise one permission with the same name is enough,
            // e.g. a required "Orders.Edit" is matched by a held "orders.edit".
            return principal != null && principal.Permissions.Any(IsSubsetOf);
        }

        public IPermission Copy()
        {
            return new ActionControllerPermission(Name);
        }

        public void Demand()
        {
            // A principal of any other type becomes null here and is refused.
            if (!IsAllowed(Thread.CurrentPrincipal as UserPrincipal))
            {
                // The exception message is only the permission name.
                throw new SecurityException(Name);
            }
        }

        public IPermission Intersect(IPermission target)
        {
            // Gives a copy only when the target has the same name, and null otherwise.
            return IsSubsetOf(target) ? Copy() : null;
        }

        public bool IsSubsetOf(IPermission target)
        {
            var other = target as ActionControllerPermission;
            // A target of any other permission type never matches.
            return other != null && string.Equals(other.Name, Name, StringComparison.OrdinalIgnoreCase);
        }

        public IPermission Union(IPermission target)
        {
            // Returns a copy of this permission whatever the target is.
            return Copy();
        }

        public void FromXml(SecurityElement e)
        {
            // Only the Name attribute is read. The class attribute that ToXml writes is ignored.
            Name = e.Attribute("Name");
        }

        public SecurityElement ToXml()
        {
            var element = new SecurityElement("IPermission");
            element.AddAttribute("class", GetType().AssemblyQualifiedName);
            element.AddAttribute("Name", Name);
            return element;
        }
    }

    /// <summary>
    /// The logged-in user: id, name, the operate date chosen at login and the permissions.
    /// </summary>
    public class UserPrincipal : IPrincipal
    {
        public UserPrincipal(int? userId, string userName, IEnumerable<IPermission> permissions)
        {
            UserId = userId;
            Identity = new GenericIdentity(userName ?? string.Empty);
            // Copied once into a list; null gives a user with no permissions.
            Permissions = (permissions ?? Enumerable.Empty<IPermission>()).ToList();
        }

        public int? UserId { get; private set; }

        public string UserName
        {
            get { return Identity.Name; }
        }

        public DateTime OperateDate { get; set; }

        public List<IPermission> Permissions { get; private set; }

        public IIdentity Identity { get; private set; }

        public bool IsInRole(string role)
        {
            // Roles are the names of the action permissions; permissions of other types never
            // count as roles.
            return Permissions.OfType<ActionControllerPermission>().Any(p => string.Equals(p.Name, role, StringComparison.OrdinalIgnoreCase));
        }
    }
}
