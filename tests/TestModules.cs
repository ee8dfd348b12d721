/*
 * Loads each of the three shell module assemblies' embedded unity.config, loads its modules and
 * configures the shared container with it, once per process. Later calls return at once.
 */
using System.Reflection;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell;

namespace Fenrazo.Applications.Tests
{
    /// <summary>
    /// Loads and configures the WinForms, Reports and Example modules once, as the program's start does.
    /// </summary>
    internal static class TestModules
    {
        private static bool configured;

        public static void Ensure()
        {
            if (configured) return;
            // This is set before the loop, so a load that throws is not tried again by later
            // callers.
            configured = true;
            foreach (var assembly in new[] { typeof(Shell.WinForms.Services.SplashScreen).Assembly, typeof(Shell.Reports.PdfUtils).Assembly, typeof(Shell.Example.UsersShellFeature).Assembly })
            {
                var configuration = Configuration.GetEmbeddedConfiguration(assembly, "unity.config");
                HostConfig.LoadModules(configuration, Configuration.LoadedModuleAssemblies, assembly.GetName().Name);
                HostConfig.ConfigureContainer(configuration);
                // Removes the file the configuration was read from once its modules are loaded.
                System.IO.File.Delete(configuration.FilePath);
            }
        }
    }
}
