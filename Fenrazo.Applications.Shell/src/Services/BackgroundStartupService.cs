/*
 * Adapts any IService as a background startup step: Process calls Start on it on the background
 * task. The order is fixed at construction and defaults to PostLogin.
 */
using Fenrazo.Applications.Framework;

namespace Fenrazo.Applications.Shell.Services
{
    public class BackgroundStartupService : AbstractBackgroundStartupService
    {
        readonly StartupOrder startupOrder;
        readonly IService serviceToStart;

        public override StartupOrder Order
        {
            get { return startupOrder; }
        }

        public BackgroundStartupService(IService service)
            : this(service, StartupOrder.PostLogin)
        {
        }

        /// <summary>
        /// The service is not checked here; a null service fails only when Process runs on the
        /// background task, and that failure goes to OnException.
        /// </summary>
        public BackgroundStartupService(IService service, StartupOrder startupOrder)
        {
            serviceToStart = service;
            this.startupOrder = startupOrder;
        }

        protected override void Process()
        {
            serviceToStart.Start();
        }
    }
}
