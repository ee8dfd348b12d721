/*
 * Starts a Windows Forms shell application and keeps the static state it shares: a Unity
 * container, the application context, an optional splash screen and caches for localized strings.
 * A static constructor hooks the global exception, exit and assembly-resolve events, then runs a
 * single-instance check. RunApplication then loads container modules from embedded "unity.config"
 * resources, starts resolving shell features on a background thread, runs startup services in
 * PreLogin, Login and PostLogin phases and enters the message loop. Every path out of
 * RunApplication passes through the finally block, which closes the database and calls Terminate.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unity;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Features;
using Fenrazo.Applications.Shell.Interfaces;
using Fenrazo.Applications.Shell.Services;
using Configuration = Fenrazo.Applications.Framework.Configuration;

namespace Fenrazo.Applications.Shell
{
    /// <summary>
    /// Host is static, so all of its state lives for the whole process and is shared by every
    /// caller.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Holds the result of Initialize from the static constructor. It is false when another
        /// instance is already running, and RunApplication then returns at once.
        /// </summary>
        private static readonly bool Initialized;

        /// <summary>
        /// The splash is resolved lazily by DisplaySplash and may stay null when none is
        /// registered. Callers check for null before use, so with no splash every status call does
        /// nothing.
        /// </summary>
        private static ISplashScreen splashScreen;

        private static readonly Stopwatch Stopwatch;

        /// <summary>
        /// Built once by GetAllResourceManagers and reused after that. Reads and the first build
        /// both happen under ThreadLockingTarget.
        /// </summary>
        private static ArrayList resourceManagers;

        private static readonly object ThreadLockingTarget;

        /// <summary>
        /// Keyed first by culture, then by resource key. It only holds fallback values, meaning the
        /// default or the key itself when no resource manager had the string.
        /// </summary>
        private static readonly ConcurrentDictionary<CultureInfo, ConcurrentDictionary<string, string>> localizeStringCache;

        /// <summary>
        /// Runs on first access to any Host member. Container is created before AssemblyResolve is
        /// hooked, because ResolveAssemblyByUnity reads Container.
        /// </summary>
        static Host()
        {
            // Initialize is called last, after the event handlers are registered. A false result
            // is only stored here, and RunApplication reads it later.
            splashScreen = null;
            Stopwatch = null;
            ThreadLockingTarget = new object();
            localizeStringCache = new ConcurrentDictionary<CultureInfo, ConcurrentDictionary<string, string>>();

            /*
             * Initializing application context instance
             */
            Context = new ApplicationContext();

            /*
             * Initializing unity container instance
             */
            Container = new UnityContainer();

            /*
             * Register unhandled exception handler
             */
            Application.ThreadException += ThreadExceptionHandler;

            /*
             * Register application exit event
             */
            Application.ApplicationExit += ApplicationExitHandler;

            /*
             * Register assembly resolver event
             */
            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssemblyByUnity;

            /*
             * Initialize host environment
             */
            Initialized = Initialize();
        }

        /// <summary>
        /// Passed to Application.Run as the message-loop context. Terminate disposes it and sets it
        /// to null, which the finally block in RunApplication checks.
        /// </summary>
        internal static ApplicationContext Context { get; private set; }

        /// <summary>
        /// Unity stable application dependency container instance
        /// </summary>
        public static UnityContainer Container { get; private set; }

        /// <summary>
        /// Loaded and registered custom shell features
        /// </summary>
        public static IEnumerable<IShellFeature> Features { get; private set; }

        /// <summary>
        /// Application controls status updater instance
        /// </summary>
        public static HostStatusUpdater StatusUpdater { get; private set; }

        /// <summary>
        /// Application window UI-task scheduler.
        /// </summary>
        public static TaskScheduler UiTaskScheduler { get; internal set; }

        /// <summary>
        /// Gets the task scheduler.
        /// </summary>
        /// <returns></returns>
        public static TaskScheduler GetTaskScheduler()
        {
            // Prefers UiTaskScheduler once it has been set internally. Otherwise it builds a
            // scheduler from the calling thread's synchronization context, which throws
            // InvalidOperationException on a thread without one.
            return UiTaskScheduler ?? TaskScheduler.FromCurrentSynchronizationContext();
        }

        /// <summary>
        /// Prepares application executing environment
        /// </summary>
        /// <returns>Initilized state</returns>
        internal static bool Initialize()
        {
            /*
             * Single instance mode control
             */
            Log.WriteInfo("Check if app is already running...");
            // A non-zero handle from GetPrevInstance means another instance exists. Returning
            // false here skips the mutex creation below and stops RunApplication later.
            if (Win32.GetPrevInstance() != IntPtr.Zero)
            {
                Log.WriteInfo("App is already running. So we exit.");
                return false;
            }

            /*
             * Create a mutex, so the installer can detect the instances.
             */
            Log.WriteInfo("Create app mutex to allow update instaler detecting app instances...");
            // Two mutexes are created with the same application key: one in the session namespace
            // and one in the "Global\" kernel namespace. This lets code in other sessions see the
            // instance too.
            Win32.CreateMutex(IntPtr.Zero, true, Configuration.ApplicationKey);
            Win32.CreateMutex(IntPtr.Zero, true, "Global\\" + Configuration.ApplicationKey);

            return true;
        }

        private static Assembly ResolveAssemblyByUnity(object sender, ResolveEventArgs args)
        {
            var requiredAssembly = new AssemblyName(args.Name);

            return Container.SafeResolve<Assembly>(requiredAssembly.Name);
        }

        /// <summary>
        /// Called from ApplicationExitHandler and from the finally block of RunApplication. Each
        /// resource is null-checked and then set to null, so a second call only clears the
        /// configuration context again.
        /// </summary>
        internal static void Terminate()
        {
            Log.WriteInfo("Cleaning up application...");

            /*
             * Unregister application context instance from internal application configuration service 
             * thus make it eligible for garbage collection.
             */
            Configuration.ApplicationContext = null;

            /*
             * Dispose base unity container instance if its available
             */
            if (Container != null)
            {
                // The container is disposed before the splash and the context.
                Container.Dispose();
                Container = null;
            }

            if (splashScreen != null)
            {
                splashScreen.Dispose();
                splashScreen = null;
            }

            if (Context != null)
            {
                Context.Dispose();
                Context = null;
            }
        }

        /// <summary>
        /// Initilaizes environment controller and supporting objects, then runs application main loop
        /// </summary>
        public static void RunApplication()
        {
            /*
             * Cancel application run if primarily initilization failed
             */
            if (!Initialized)
            {
                // Nothing has been set up yet at this point, so returning skips the finally block
                // and leaves no cleanup to do.
                return;
            }

            /*
             * Initialize visual styles 
             * (must be do before running Application.DoEvents())
             */
            Log.WriteInfo("Initializing visual styles...");
            // Visual styles and text rendering defaults have to be set before any window is
            // created, so this comes before the splash and main form are built.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.DoEvents();

            try
            {
                /*
                 * Setup configuration
                 */
                Log.WriteInfo("Initializing application setting...");
                // The configuration must have the context and culture before anything that reads
                // them, including the feature resolution started below.
                Configuration.ApplicationContext = Context;
                Configuration.SetupCulture(Properties.Settings.Default.ApplicationCulture);
                
                /*
                 * Check if current monitor size support
                 */
                Log.WriteInfo("Checking monitor resolution...");
                Utils.CheckMonitorSize(
                    Properties.Settings.Default.MonitorSizeMinimumWidth,
                    Properties.Settings.Default.MonitorSizeMinimumHeight
                );

                /*
                 * Initilaize application environment
                 */
                Log.WriteInfo("Initialize application components...");
                // InitializeContainer must come before DisplaySplash, because the splash itself is
                // resolved from the container. Its status messages are dropped because no splash
                // exists yet.
                InitializeContainer();

                /*
                 * Splash screen displaying
                 */
                Log.WriteInfo("Displaying splash screen...");
                DisplaySplash();
                
                /*
                 * Initilaize and load custom shell features
                 */
                Log.WriteInfo("Configuring application components...");
                // ConfigureContainer runs with the splash visible, so its per-module status
                // messages are shown.
                ConfigureContainer();
                SetStatusMessage(Properties.Resources.StatusMessageResolvingRegistredShellFeatures);
                // Feature resolution runs on its own long-running thread while the startup
                // services are gathered and the main form is built. Its result is only awaited
                // after login has passed.
                var resolveRegisteredFeaturesTask = Task.Factory
                     .StartNew(() =>
                     {
                         // A new thread does not take the application culture by itself. It is set
                         // here so culture-dependent work during resolution uses the configured UI
                         // culture.
                         Thread.CurrentThread.CurrentUICulture = Configuration.ApplicationCultureInfo;
                         /* 
                         * Eager loading.
                         * Explicitly resolve and cache all registred shell features
                         */
                         return Container
                             .ResolveAll<IShellFeature>()
                             .ToList();
                     }, TaskCreationOptions.LongRunning)
                     .HandleExceptions();

                Log.WriteInfo("Get registered startup services...");
                // ToList makes the resolved services into one list. All three phases below then
                // filter the same instances.
                var startupServices = GetStartupServices().ToList();

                SetStatusMessage(Properties.Resources.StatusMessageLoadingRegistredShellFeatures);
                Log.WriteInfo("Load color theme...");

                /*
                * Initilaize and display application main form
                */
                Log.WriteInfo("Initializing main application form...");
                // Both the main form and the status updater are disposed when this block exits,
                // including on every early return below.
                using (var mainForm = new MainForm())
                using (StatusUpdater = new HostStatusUpdater(mainForm))
                {
                    
                    Log.WriteInfo("Displaying main application form...");
                    Context.MainForm = mainForm;
                    mainForm.Show();

                    Log.WriteInfo("Hiding splash screen...");
                    // The splash is disposed right after the main form is shown, so later
                    // SetStatusMessage calls do nothing.
                    HideSplash();

                    /*
                     * Intitialize database connection
                     */
                    Log.WriteInfo("Initializing database connection...");
                    // A failed database initialization returns from here. The finally block still
                    // runs, but it only closes the database when it reports itself as initialized
                    // and open.
                    if (!Database.Initialize(Container.SafeResolve<IDatabaseDescriptor>()))
                    {
                        Log.WriteWarning("Database connection failed. So we exit.");
                        return;
                    }

                    Log.WriteInfo("Run pre-login (no db) startup services in priority order...");
                    // The query is lazy. Any() runs the services in ascending Priority and stops
                    // at the first one whose Run returns false. For example, with priorities 1, 2
                    // and 3, if 2 fails then 3 never runs.
                    var failedPreLoginStartupServices = startupServices
                        .Where(service => service.Order == StartupOrder.PreLogin)
                        .OrderBy(service => service.Priority)
                        .Where(service => !service.Run());
                    if (failedPreLoginStartupServices.Any())
                    {
                        Log.WriteInfo("One or more startup services failed. So we exit.");
                        return;
                    }

                    Log.WriteInfo("Run login startup service in priority order...");
                    // SingleOrDefault throws InvalidOperationException when more than one Login
                    // service is registered. With none registered, the login step is skipped.
                    var loginStartupService = startupServices
                        .SingleOrDefault(service => service.Order == StartupOrder.Login);
                    if (loginStartupService != null && !loginStartupService.Run())
                    {
                        Log.WriteInfo("Login service failed or canceled. So we exit.");
                        return;
                    }

                    // Result blocks until the background resolution finishes. Features are added
                    // to the form only after login has succeeded.
                    Features = resolveRegisteredFeaturesTask.Result;
                    foreach (var item in Features)
                    {
                        mainForm.AddFeature(item);
                    }

                    Log.WriteInfo("Configure main application form...");
                    mainForm.Configure();

                    Log.WriteInfo("Run post-login (with db) startup services in priority order...");
                    // Runs after the form is configured. The same lazy evaluation applies as in
                    // the pre-login phase: services run in ascending Priority and stop at the
                    // first failure.
                    var failedPostLoginStartupServices = startupServices
                        .Where(service => service.Order == StartupOrder.PostLogin)
                        .OrderBy(service => service.Priority)
                        .Where(service => !service.Run());
                    if (failedPostLoginStartupServices.Any())
                    {
                        Log.WriteInfo("One or more startup services failed. So we exit.");
                        return;
                    }

                    // Blocks until the application context ends its message loop. The using and
                    // finally blocks then run.
                    Application.Run(Context);
                }
            }
            finally
            {
                /*
                 * Database closing and cleanup
                 */
                if (Database.IsInitilized && Database.IsOpen)
                {
                    Log.WriteInfo("Closing database...");
                    Database.Close();
                }

                // Terminate is skipped when Context is already null, for example when
                // ApplicationExitHandler has already called Terminate.
                if (Context != null)
                {
                    Terminate();
                }
            }
        }

        /// <summary>
        /// The resolved instance is reused while it lives. After HideSplash disposes it, another
        /// call resolves a fresh one.
        /// </summary>
        private static void DisplaySplash()
        {
            if (splashScreen == null)
            {
                splashScreen = Container.SafeResolve<ISplashScreen>();
            }

            if (splashScreen != null)
            {
                splashScreen.Show();
            }
        }

        /// <summary>
        /// The splash is disposed rather than hidden, so it cannot be shown again without being
        /// resolved anew.
        /// </summary>
        private static void HideSplash()
        {
            if (splashScreen != null)
            {
                splashScreen.Dispose();
                splashScreen = null;
            }
        }

        private static void SetStatusMessage(string message)
        {
            if (splashScreen != null)
            {
                splashScreen.SetStatus(message);
            }
        }

        /// <summary>
        /// The body runs as a task on the caller's synchronization context, and the method waits
        /// for its Boolean result. It returns true when nothing needed closing or all forms were
        /// closed, and false when the user declined.
        /// </summary>
        public static bool CloseAllOpenedForms(Form exceptFor = null)
        {
            var task = Task
                .Factory
                .StartNew(() =>
                {
                    var confirm = true;
                    // Walks backwards because closing a form removes it from OpenForms and would
                    // shift the indexes of a forward loop.
                    for (var index = Application.OpenForms.Count - 1; index >= 0; index--)
                    {
                        var form = Application.OpenForms[index];

                        if (form is MainForm || ReferenceEquals(form, exceptFor))
                        {
                            continue;
                        }

                        // The user is asked to confirm only once, before the first form that would
                        // be closed. When only MainForm and exceptFor are open, no prompt appears.
                        if (confirm && !Messages.ShowConfirm(Properties.Resources.MessageConfirmCloseAllOpenChildren))
                        {
                            return false;
                        }
                        confirm = false;

                        // InvokeEx is used so that Close runs for each form through its own invoke
                        // path rather than being called straight from this loop.
                        form.InvokeEx(form.Close);
                    }
                    return true;
                }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext())
                .HandleExceptions();
            return task.Result;
        }

        internal static IEnumerable<IThemeColors> GetColorThemes()
        {
            // The status is posted to the splash, if there is one, before the themes are resolved.
            SetStatusMessage(Properties.Resources.StatusMessageGetColorThemes);
            return Container.SafeResolveAll<IThemeColors>();
        }

        /// <summary>
        /// Resolve registered services by application host container instance.
        /// Will be used for further execution of each available service.
        /// </summary>
        /// <returns>Collection of startup services</returns>
        internal static IEnumerable<IStartupService> GetStartupServices()
        {
            SetStatusMessage(Properties.Resources.StatusMessageGetRegisteredStartupServices);
            return Container.SafeResolveAll<IStartupService>();
        }

        /// <summary>
        /// Each file matching the initializer filter next to the entry assembly is loaded and
        /// configured at once, one file at a time. ToDictionary throws ArgumentException when two
        /// matching files share a name without extension.
        /// </summary>
        private static void InitializeContainer()
        {
            var entryAssemblyLocation = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)
                 ?? Application.StartupPath;

            var initializerFiles = Directory
                .GetFiles(entryAssemblyLocation, Properties.Settings.Default.UnityContainerInitializerFilter)
                .ToDictionary(Path.GetFileNameWithoutExtension, file => file);

            foreach (var initializerFile in initializerFiles)
            {
                var assemblyName = initializerFile.Key;
                // Files without an embedded "unity.config" are skipped and produce no status
                // message.
                var configuration = Configuration.GetEmbeddedConfiguration(initializerFile.Value, "unity.config");
                if (configuration == null)
                {
                    continue;
                }

                SetStatusMessage(string.Format(Properties.Resources.StatusMessageLoadingDependencyModule, assemblyName));
                HostConfig.LoadModules(configuration, Configuration.LoadedModuleAssemblies, assemblyName);
                HostConfig.ConfigureContainer(configuration);

                // When the configuration is backed by a file on disk, that file is deleted once
                // the container has been configured from it.
                if (configuration.HasFile && File.Exists(configuration.FilePath))
                    File.Delete(configuration.FilePath);
            }
        }

        /// <summary>
        /// Works in two stages. First it gathers and loads configurations from the entry assembly,
        /// then from loader files for modules that are already known, then from the remaining
        /// loader files. After that it configures the container in the order of
        /// Configuration.LoadedModuleAssemblies, which lets module loading decide the final order.
        /// </summary>
        public static void ConfigureContainer(Assembly entryAssembly = null)
        {
            entryAssembly = entryAssembly ?? Assembly.GetEntryAssembly();
            var entryAssemblyName = entryAssembly.GetName().Name;
            var entryAssemblyLocation = Path.GetDirectoryName(entryAssembly.Location)
                 ?? Application.StartupPath;

            var modules = new Dictionary<string, System.Configuration.Configuration>();

            var entryModuleConfiguration = Configuration.GetEmbeddedConfiguration(entryAssembly, "unity.config");
            if (entryModuleConfiguration != null)
            {
                SetStatusMessage(string.Format(Properties.Resources.StatusMessageLoadingEntryModule, entryAssemblyName));

                modules.Add(entryAssemblyName, entryModuleConfiguration);
                HostConfig.LoadModules(entryModuleConfiguration, Configuration.LoadedModuleAssemblies, entryAssemblyName);
            }

            var loaderFiles = Directory
                .GetFiles(entryAssemblyLocation, Properties.Settings.Default.UnityContainerLoaderFilter)
                .ToDictionary(Path.GetFileNameWithoutExtension, file => file);

            // The loop works on a ToList snapshot because LoadModules receives
            // LoadedModuleAssemblies and may add to it while the loop runs.
            foreach (var loadedModuleAssembly in Configuration.LoadedModuleAssemblies.ToList())
            {
                if (!loaderFiles.ContainsKey(loadedModuleAssembly))
                {
                    continue;
                }

                var loaderConfiguration = Configuration.GetEmbeddedConfiguration(loaderFiles[loadedModuleAssembly], "unity.config");
                if (loaderConfiguration != null)
                {
                    SetStatusMessage(string.Format(Properties.Resources.StatusMessageLoadingDependencyModule, loadedModuleAssembly));

                    modules.Add(loadedModuleAssembly, loaderConfiguration);
                    HostConfig.LoadModules(loaderConfiguration, Configuration.LoadedModuleAssemblies, loadedModuleAssembly);
                }

                // Each known module's loader file is removed whether or not it had a
                // configuration. This keeps the next loop from handling that file a second time.
                loaderFiles.Remove(loadedModuleAssembly);
            }

            foreach (var loaderFile in loaderFiles)
            {
                var assemblyName = loaderFile.Key;
                try
                {
                    var loaderConfiguration = Configuration.GetEmbeddedConfiguration(loaderFile.Value, "unity.config");
                    if (loaderConfiguration == null)
                    {
                        continue;
                    }

                    SetStatusMessage(string.Format(Properties.Resources.StatusMessageLoadingDependencyModule, assemblyName));

                    modules.Add(assemblyName, loaderConfiguration);
                    // The name passed to LoadModules is the file's own name when that name is
                    // already in LoadedModuleAssemblies. Otherwise the entry assembly's name is
                    // passed.
                    HostConfig.LoadModules(
                        loaderConfiguration,
                        Configuration.LoadedModuleAssemblies,
                        (Configuration.LoadedModuleAssemblies.Contains(assemblyName) ? assemblyName : entryAssemblyName)
                    );
                }
                catch (BadImageFormatException)
                {
                    // Files that are not valid .NET images throw BadImageFormatException, and they
                    // are skipped instead of stopping the load.
                    continue;
                }
            }

            // Only modules that have a gathered configuration are configured. Names in
            // LoadedModuleAssemblies with no configuration are passed over.
            foreach (var loadedModuleAssembly in Configuration.LoadedModuleAssemblies)
            {
                if (!modules.ContainsKey(loadedModuleAssembly))
                {
                    continue;
                }

                SetStatusMessage(string.Format(Properties.Resources.StatusMessageConfiguringModule, loadedModuleAssembly));

                var moduleConfiguration = modules[loadedModuleAssembly];
                HostConfig.ConfigureContainer(moduleConfiguration);

                if (moduleConfiguration.HasFile && File.Exists(moduleConfiguration.FilePath))
                    File.Delete(moduleConfiguration.FilePath);
            }

            modules.Clear();
        }

        /// <summary>
        /// The splash is disposed first. Application.ExitThread runs in finally, so the message
        /// loop ends even when Err.Handle throws.
        /// </summary>
        private static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                HideSplash();

                Err.Handle(e.Exception);
            }
            finally
            {
                Application.ExitThread();
            }
        }

        private static void ApplicationExitHandler(object sender, EventArgs e)
        {
            Terminate();
        }

        /// <summary>
        /// The list is filled on the first call and returned as the same shared instance after
        /// that. Its order sets lookup priority in LocalizeString: the entry assembly's resources
        /// come first, then those of module assemblies in AppDomain load order.
        /// </summary>
        public static ArrayList GetAllResourceManagers()
        {
            lock (ThreadLockingTarget)
            {
                if (resourceManagers != null)
                {
                    return resourceManagers;
                }

                resourceManagers = new ArrayList();

                var currentAssembly = Assembly.GetEntryAssembly();
                var currentAssemblyResources = Configuration.GetApplicationDefaultNamespace(currentAssembly)
                    + ".Properties.Resources";
                // The ResourceManager is created only when a type with that full name exists in
                // the assembly, so assemblies without generated Resources classes add nothing.
                if (currentAssembly
                    .GetTypes()
                    .Any(t => t.FullName == currentAssemblyResources))
                {
                    resourceManagers.Add(new ResourceManager(currentAssemblyResources, currentAssembly));
                }

                foreach (var assembly in AppDomain
                    .CurrentDomain
                    .GetAssemblies()
                    .Where(assembly => Configuration.LoadedModuleAssemblies.Contains(assembly.GetName().Name)))
                {
                    // Skips the entry assembly, which was handled above, and any assembly whose
                    // full name lacks the "Fenrazo.Applications" prefix.
                    if (ReferenceEquals(assembly, currentAssembly) || !assembly.FullName.StartsWith("Fenrazo.Applications"))
                    {
                        continue;
                    }

                    var assemblyDefaultNamespace = Configuration.GetApplicationDefaultNamespace(assembly);
                    if (assemblyDefaultNamespace == null)
                    {
                        continue;
                    }

                    var resources = assemblyDefaultNamespace + ".Properties.Resources";
                    if (assembly
                        .GetTypes()
                        .Any(t => t.FullName == resources))
                    {
                        resourceManagers.Add(new ResourceManager(resources, assembly));
                    }
                }

                return resourceManagers;
            }
        }

        /// <summary>
        /// Returns null for a null or empty key. A null culture falls back to the thread's
        /// CurrentCulture, not its CurrentUICulture.
        /// </summary>
        public static string LocalizeString(string itemToLocalize, CultureInfo cultureInfo, string defaultValue = null)
        {
            if (string.IsNullOrEmpty(itemToLocalize))
            {
                return null;
            }
            if (cultureInfo == null)
            {
                cultureInfo = Thread.CurrentThread.CurrentCulture;
            }
            // TryAdd leaves an existing per-culture cache unchanged. Its only job is to make sure
            // the indexer lookups below find an entry.
            localizeStringCache.TryAdd(cultureInfo, new ConcurrentDictionary<string, string>());

            lock(cultureInfo + itemToLocalize)
            {
                if (localizeStringCache[cultureInfo].ContainsKey(itemToLocalize))
                {
                    return localizeStringCache[cultureInfo][itemToLocalize];
                }

                var allResourceManagers = GetAllResourceManagers();
                // The first manager that returns a non-null string wins, and that string is
                // returned without being cached.
                foreach (ResourceManager rm in allResourceManagers)
                {
                    var localized = rm.GetString(itemToLocalize, cultureInfo);
                    if (localized != null)
                    {
                        return localized;
                    }
                }
                // Only the fallback is cached. For example, a missing key "Save" with a null
                // default returns and caches "Save". A later call with default "Store" still
                // returns the cached "Save", because GetOrAdd keeps the first value.
                return localizeStringCache[cultureInfo].GetOrAdd(itemToLocalize, defaultValue ?? itemToLocalize);
            }
        }
    }
}
