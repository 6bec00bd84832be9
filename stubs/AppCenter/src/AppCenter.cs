// Stand-in for Microsoft App Center: Start takes the app secret and the services to run; the
// Crashes service reports unhandled exceptions, here to standard error instead of the App Center
// servers (which can't be reached from here).
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            foreach (var service in services)
            {
                if (service == typeof(Crashes.Crashes))
                {
                    Crashes.Crashes.Enable();
                }
            }
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        private static bool enabled;

        internal static void Enable()
        {
            if (enabled)
            {
                return;
            }

            enabled = true;
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Console.Error.WriteLine("AppCenter crash report: " + e.ExceptionObject);
        }

        public static void TrackError(Exception exception) => Console.Error.WriteLine("AppCenter error report: " + exception);
    }
}
