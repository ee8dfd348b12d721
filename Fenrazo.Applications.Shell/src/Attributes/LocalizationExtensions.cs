using System.Reflection;
using System.Resources;
using System.Threading;
using Fenrazo.Applications.Framework.Attributes;

namespace Fenrazo.Applications.Shell.Attributes
{
    public static class LocalizationExtensions
    {
        /// <summary>
        /// The caption of a member: the attribute's resource name, else
        /// <c>{prefix}_{member}</c> with the prefix of the attribute (the declaring type's name by
        /// default), read from the attribute's resources type or through Host.LocalizeString; the
        /// member's name when no resource has it.
        /// </summary>
        public static string GetLocalizationString(this MemberInfo member, LocalizationAttribute attribute)
        {
            var prefix = attribute.ResourcesPrefix ?? attribute.GetResourcesPrefix(member.DeclaringType) ?? member.DeclaringType.Name;
            var key = attribute.ResourceName ?? prefix + "_" + member.Name;
            if (attribute.ResourcesType != null)
            {
                var manager = attribute.ResourcesType.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) as ResourceManager;
                var text = manager?.GetString(key, Thread.CurrentThread.CurrentUICulture);
                if (text != null)
                {
                    return text;
                }
            }
            return Host.LocalizeString(key, Thread.CurrentThread.CurrentUICulture, member.Name);
        }

        /// <summary>
        /// The caption of a list column: the attribute's resource name, else
        /// <c>{entity}_{property}</c>; the property's name when no resource has it.
        /// </summary>
        public static string GetLocalizationString(this MemberInfo member, ColumnLocalizationAttribute attribute)
        {
            var key = attribute.ResourceName ?? member.DeclaringType.Name + "_" + member.Name;
            return Host.LocalizeString(key, Thread.CurrentThread.CurrentUICulture, member.Name);
        }
    }
}
