/*
 * Base attribute that may carry a resource name and the type holding the resources. Its
 * constructors chain, so each overload adds one value on top of the shorter one, and the prefix
 * hook returns null unless a subclass overrides it.
 */
namespace Fenrazo.Applications.Shell.Attributes
{
    using System;

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizationAttribute : Attribute
    {
        public LocalizationAttribute()
        {
        }

        public LocalizationAttribute(string resourceName)
            : this()
        {
            ResourceName = resourceName;
        }

        public LocalizationAttribute(string resourceName, Type resourcesType)
            : this(resourceName)
        {
            ResourcesType = resourcesType;
        }

        public string ResourceName
        {
            get;
            private set;
        }

        public Type ResourcesType
        {
            get;
            private set;
        }

        /// <summary>
        /// Stored prefix, writable within the assembly or from subclasses; GetResourcesPrefix
        /// computes its result without reading it.
        /// </summary>
        protected internal string ResourcesPrefix
        {
            get;
            set;
        }

        protected internal virtual string GetResourcesPrefix(Type type)
        {
            return null;
        }
    }
}
