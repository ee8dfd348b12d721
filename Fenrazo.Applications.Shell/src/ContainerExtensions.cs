using System;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace Fenrazo.Applications.Shell
{
    /// <summary>
    /// Container look-ups that answer "not registered" instead of throwing.
    /// </summary>
    public static class ContainerExtensions
    {
        /// <summary>
        /// The registered instance, or the default when the type (or name) is not registered.
        /// </summary>
        public static T SafeResolve<T>(this IUnityContainer container, string name = null)
        {
            if (container == null || !container.IsAvailable(typeof(T), name))
            {
                return default(T);
            }
            return container.Resolve<T>(name);
        }

        /// <summary>
        /// Every registration of the type, named or not.
        /// </summary>
        public static IEnumerable<T> SafeResolveAll<T>(this IUnityContainer container)
        {
            if (container == null)
            {
                return Enumerable.Empty<T>();
            }
            return container.Registrations
                .Where(r => r.RegisteredType == typeof(T))
                .Select(r => container.Resolve<T>(r.Name))
                .ToList();
        }

        public static bool IsAvailable(this IUnityContainer container, Type registeredType, string registeredName)
        {
            return container.IsRegistered(registeredType, registeredName);
        }
    }
}
