/*
 * Marks a class as available according to whether the dependency container has the given type and
 * name registered, and passes that answer to the base attribute.
 */
using System;
using System.ComponentModel;

namespace Fenrazo.Applications.Shell.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    [Description("Specifies if a class is available at runtime based on registered container dependency.")]
    public class AvailableDependencyAttribute : AvailableAttribute
    {
        /// <summary>
        /// The container is asked when the attribute instance is created by reflection, so the
        /// result reflects the registrations at that moment.
        /// </summary>
        public AvailableDependencyAttribute(Type registeredType, string registeredName)
            : base(Host.Container.IsAvailable(registeredType, registeredName))
        {
        }
    }
}
