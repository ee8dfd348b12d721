/*
 * Runs a subclass's Process on a long-running task at the lowest thread priority, using the
 * application UI culture. Run reports success as soon as the task has been scheduled.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

using Fenrazo.Applications.Framework;

namespace Fenrazo.Applications.Shell.Services
{
    public abstract class AbstractBackgroundStartupService : AbstractStartupService
    {
        protected abstract void Process();

        /// <summary>
        /// Overrides the base defaults (foreground, priority 0) for every background service.
        /// </summary>
        public override bool IsBackground { get { return true; } }
        public override int Priority { get { return 10; } }

        public override bool Run()
        {
            try
            {
                Task.Factory.StartNew(() => 
                    {
                        // Lowest priority lets this work yield to other threads; the culture is
                        // set because the new thread does not take the UI culture from the caller.
                        Thread.CurrentThread.Priority = ThreadPriority.Lowest;
                        Thread.CurrentThread.CurrentUICulture = Configuration.ApplicationCultureInfo;
                        Process();
                    }, 
                    TaskCreationOptions.LongRunning).HandleExceptions(OnException);
                // Returned before Process finishes, so true means only that the work has started.
                return true;
            }
            catch (AggregateException ex)
            {
                Log.WriteError(ex);
                // Reached only if scheduling the task throws an AggregateException.
                return false;
            }
        }

        /// <summary>
        /// Override to react to failures in Process; by default they are only logged.
        /// </summary>
        protected virtual void OnException(Exception exception)
        {
            Log.WriteError(exception);
        }
    }
}
