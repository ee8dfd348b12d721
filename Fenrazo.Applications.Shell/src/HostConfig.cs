using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Fenrazo.Applications.Framework;
using Unity;
using Unity.Lifetime;

namespace Fenrazo.Applications.Shell
{
    /// <summary>
    /// Reads the unity section of a module configuration: the module assemblies it names and the
    /// types it registers in <see cref="Host.Container"/>.
    /// </summary>
    internal static class HostConfig
    {
        private const string SectionName = "unity";

        /// <summary>
        /// Loads the module and every assembly its configuration names, registers each in the
        /// container as an Assembly under its name and appends the names in load order.
        /// </summary>
        public static void LoadModules(System.Configuration.Configuration configuration, List<string> loadedModuleAssemblies, string assemblyName)
        {
            var names = new[] { assemblyName }.Concat(GetSection(configuration).Elements("assembly").Select(a => (string)a.Attribute("name")));
            foreach (var name in names.Where(n => !string.IsNullOrEmpty(n)))
            {
                if (loadedModuleAssemblies.Contains(name))
                {
                    continue;
                }
                var assembly = LoadAssembly(name);
                ((IUnityContainer)Host.Container).RegisterInstance(typeof(Assembly), name, assembly, new ContainerControlledLifetimeManager());
                loadedModuleAssemblies.Add(name);
            }
        }

        /// <summary>
        /// Registers the configuration's types: register type/mapTo/name, with a singleton
        /// lifetime when asked.
        /// </summary>
        public static void ConfigureContainer(System.Configuration.Configuration configuration)
        {
            var section = GetSection(configuration);
            var namespaces = section.Elements("namespace").Select(n => (string)n.Attribute("name")).ToList();
            var assemblies = section.Elements("assembly").Select(a => (string)a.Attribute("name")).ToList();
            foreach (var register in section.Elements("container").Elements("register"))
            {
                var from = ResolveType((string)register.Attribute("type"), namespaces, assemblies);
                var to = ResolveType((string)register.Attribute("mapTo") ?? (string)register.Attribute("type"), namespaces, assemblies);
                var name = (string)register.Attribute("name");
                var lifetime = register.Elements("lifetime").Select(l => (string)l.Attribute("type")).FirstOrDefault();
                ITypeLifetimeManager manager = lifetime == null ? (ITypeLifetimeManager)new TransientLifetimeManager() : new ContainerControlledLifetimeManager();
                ((IUnityContainer)Host.Container).RegisterType(from, to, name, manager);
            }
        }

        /// <summary>
        /// The unity section, read from the configuration's file (Mono's System.Configuration
        /// does not keep the raw XML of a section it ignores).
        /// </summary>
        private static XElement GetSection(System.Configuration.Configuration configuration)
        {
            return XDocument.Load(configuration.FilePath).Root?.Element(SectionName) ?? new XElement(SectionName);
        }

        private static Assembly LoadAssembly(string name)
        {
            try
            {
                return Assembly.Load(name);
            }
            catch (FileNotFoundException)
            {
                return Assembly.LoadFrom(Path.Combine(Application.StartupPath, name + ".dll"));
            }
        }

        /// <summary>
        /// Finds a type by its full or assembly-qualified name, or by a short name in one of the
        /// configured namespaces and assemblies.
        /// </summary>
        private static Type ResolveType(string typeName, IList<string> namespaces, IList<string> assemblies)
        {
            var type = Type.GetType(typeName);
            if (type != null)
            {
                return type;
            }
            var candidates = new[] { typeName }.Concat(namespaces.Select(ns => ns + "." + typeName));
            var loaded = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => assemblies.Contains(a.GetName().Name) || Configuration.LoadedModuleAssemblies.Contains(a.GetName().Name))
                .Concat(AppDomain.CurrentDomain.GetAssemblies());
            type = candidates.SelectMany(c => loaded.Select(a => a.GetType(c))).FirstOrDefault(t => t != null);
            if (type == null)
            {
                throw new TypeLoadException(string.Format("The type '{0}' named in unity.config was not found.", typeName));
            }
            return type;
        }
    }
}
