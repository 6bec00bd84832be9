/*
 * Logs exceptions that reach the app domain unhandled or that go unobserved in tasks, through one
 * shared instance created in the static constructor. Monitoring starts only when SatrtMonitoring
 * is called.
 */
using System;
using System.Threading.Tasks;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Core;

namespace DrabeLix.Droid.Utils
{
    public sealed class ExceptionsHandler
    {
        public static readonly ExceptionsHandler Instance;

        private static readonly ILog Log;

        static ExceptionsHandler()
        {
            Instance = new ExceptionsHandler();
            Log = LogManager.GetLogger(typeof(ExceptionsHandler));
        }

        private ExceptionsHandler()
        {
        }

        /// <summary>
        /// Each call adds both handlers again, so calling it twice logs every exception twice. The
        /// handlers only log and do not mark task exceptions as observed.
        /// </summary>
        public void SatrtMonitoring()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
        }

        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Log.Error("TaskSchedulerOnUnobservedTaskException", e.Exception);
        }

        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // An ExceptionObject that is not an Exception is logged as null.
            Log.Error("CurrentDomainOnUnhandledException", e.ExceptionObject as Exception);
        }
    }
}
