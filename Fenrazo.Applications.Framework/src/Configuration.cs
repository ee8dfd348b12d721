using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Fenrazo.Applications.Framework
{
    /// <summary>
    /// Application wide configuration: identity of the entry assembly, culture, module list and
    /// the settings read from the application's configuration file.
    /// </summary>
    public static class Configuration
    {
        private const string ResourcesSuffix = ".Properties.Resources.resources";

        private static string applicationDataSource;

        /// <summary>
        /// The assembly that started the process (the calling assembly when there is none).
        /// </summary>
        private static Assembly EntryAssembly
        {
            get { return Assembly.GetEntryAssembly() ?? typeof(Configuration).Assembly; }
        }

        /// <summary>
        /// Version information of the entry assembly file; null when it has no file.
        /// </summary>
        public static FileVersionInfo VersionInfo
        {
            get
            {
                var location = EntryAssembly.Location;
                return string.IsNullOrEmpty(location) || !File.Exists(location) ? null : FileVersionInfo.GetVersionInfo(location);
            }
        }

        public static string ProductTitle
        {
            get { return VersionInfo?.ProductName ?? Application.ProductName; }
        }

        public static string ApplicationVersion
        {
            get { return VersionInfo?.FileVersion ?? Application.ProductVersion; }
        }

        /// <summary>
        /// The entry assembly's title, or the product name when it has none.
        /// </summary>
        public static string ApplicationTitle
        {
            get
            {
                var title = EntryAssembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
                return string.IsNullOrEmpty(title) ? ProductTitle : title;
            }
        }

        /// <summary>
        /// The entry assembly's ApplicationIcon resource, else the Framework's.
        /// </summary>
        public static Icon ApplicationIcon
        {
            get { return GetEntryResource("ApplicationIcon") as Icon ?? Properties.Resources.ApplicationIcon; }
        }

        /// <summary>
        /// The entry assembly's ApplicationLogo resource, else the Framework's.
        /// </summary>
        public static Image ApplicationLogo
        {
            get { return GetEntryResource("ApplicationLogo") as Image ?? Properties.Resources.ApplicationLogo; }
        }

        public static CultureInfo ApplicationCultureInfo { get; private set; } = CultureInfo.CurrentUICulture;

        /// <summary>
        /// Name of the single-instance mutex.
        /// </summary>
        public static string ApplicationKey
        {
            get { return "Fenrazo." + EntryAssembly.GetName().Name; }
        }

        public static ApplicationContext ApplicationContext { get; set; }

        public static TaskScheduler UiTaskScheduler { get; set; }

        /// <summary>
        /// Module assembly names in the order they were loaded.
        /// </summary>
        public static List<string> LoadedModuleAssemblies { get; } = new List<string>();

        /// <summary>
        /// The database server.
        /// </summary>
        public static string ApplicationDataSource
        {
            get { return applicationDataSource ?? ConfigurationManager.AppSettings["ApplicationDataSource"] ?? "localhost"; }
            set { applicationDataSource = value; }
        }

        public static string ApplicationDatabaseInstance
        {
            get { return ConfigurationManager.AppSettings["ApplicationDatabaseInstance"] ?? "SQLEXPRESS"; }
        }

        /// <summary>
        /// Sets the culture of the application; an empty name keeps the current one.
        /// </summary>
        public static void SetupCulture(string cultureName)
        {
            if (!string.IsNullOrEmpty(cultureName))
            {
                ApplicationCultureInfo = CultureInfo.GetCultureInfo(cultureName);
            }
            Thread.CurrentThread.CurrentCulture = ApplicationCultureInfo;
            Thread.CurrentThread.CurrentUICulture = ApplicationCultureInfo;
            CultureInfo.DefaultThreadCurrentCulture = ApplicationCultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = ApplicationCultureInfo;
        }

        /// <summary>
        /// The embedded configuration <paramref name="resourceName"/> of an assembly file.
        /// </summary>
        public static System.Configuration.Configuration GetEmbeddedConfiguration(string assemblyFile, string resourceName)
        {
            return GetEmbeddedConfiguration(Assembly.LoadFrom(assemblyFile), resourceName);
        }

        /// <summary>
        /// Writes the embedded resource to a temporary file and opens it as a configuration;
        /// null when the assembly has no such resource. The caller deletes the file.
        /// </summary>
        public static System.Configuration.Configuration GetEmbeddedConfiguration(Assembly assembly, string resourceName)
        {
            var name = assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n == resourceName || n.EndsWith("." + resourceName, StringComparison.Ordinal));
            if (name == null)
            {
                return null;
            }

            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            using (var source = assembly.GetManifestResourceStream(name))
            using (var target = File.Create(file))
            {
                source.CopyTo(target);
            }
            var map = new ExeConfigurationFileMap { ExeConfigFilename = file };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// The namespace under which the assembly keeps its Properties.Resources; null if none.
        /// </summary>
        public static string GetApplicationDefaultNamespace(Assembly assembly)
        {
            var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(ResourcesSuffix, StringComparison.Ordinal));
            return name?.Substring(0, name.Length - ResourcesSuffix.Length);
        }

        /// <summary>
        /// A setting given in the application's appSettings under the property name, converted to
        /// the property's type; null when it is not given there.
        /// </summary>
        public static object GetApplicationSettingValue(string propertyName, Type settingsType)
        {
            var value = propertyName == null ? null : ConfigurationManager.AppSettings[propertyName];
            var property = settingsType.GetProperty(propertyName ?? string.Empty);
            if (value == null || property == null)
            {
                return null;
            }
            return TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value);
        }

        private static object GetEntryResource(string name)
        {
            var defaultNamespace = GetApplicationDefaultNamespace(EntryAssembly);
            if (defaultNamespace == null)
            {
                return null;
            }
            try
            {
                return new ResourceManager(defaultNamespace + ".Properties.Resources", EntryAssembly).GetObject(name);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
