/*
 * Base startup service with defaults of priority 0, foreground execution and the PostLogin order,
 * so a subclass must supply only Run.
 */
using Fenrazo.Applications.Framework;

namespace Fenrazo.Applications.Shell.Services
{
    public abstract class AbstractStartupService : IStartupService
    {
        public abstract bool Run();
        public virtual int Priority { get { return 0; } }
        public virtual bool IsBackground { get { return false; } }
        public virtual StartupOrder Order { get { return StartupOrder.PostLogin; } }
    }
}
