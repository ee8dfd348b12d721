/*
 * Attribute for classes that supplies a resource prefix: an explicit FeatureName wins, otherwise
 * the class name with a trailing "ShellFeature" removed.
 */
namespace Fenrazo.Applications.Shell.Attributes
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public class FeatureLocalizationAttribute : LocalizationAttribute
    {
        public string FeatureName
        {
            get;
            set;
        }

        protected internal override string GetResourcesPrefix(Type type)
        {
            if (FeatureName != null)
            {
                return FeatureName;
            }

            var name = (type ?? GetType()).Name;
            if (!name.EndsWith("ShellFeature"))
            {
                return name;
            }
            // For example, "OrdersShellFeature" yields "Orders"; the last occurrence is cut.
            return name.Substring(0, name.LastIndexOf("ShellFeature", StringComparison.Ordinal));
        }
    }
}
