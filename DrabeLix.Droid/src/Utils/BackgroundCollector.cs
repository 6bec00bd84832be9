/*
 * Winds down background work after the app leaves the screen and restores it when the app returns,
 * driven by lifecycle calls from the views. Views report resume, pause and stop. A stop that
 * directly follows a pause starts two one-shot timers, and a resume that directly follows a stop
 * cancels them. When the 30-minute timer fires it turns automatic synchronization off; when the
 * 5-minute timer fires it stops the sled battery watcher and disconnects the reader. Both timer
 * fields are shared static state guarded by one lock, and lastMethod remembers the previous
 * lifecycle call.
 */
namespace DrabeLix.Droid.Utils
{
    using System;
    using System.Timers;

    using Android.Hardware;

    using DrabeLix.Common;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Log;
    using DrabeLix.Core.Devices;
    using DrabeLix.Core.Synchronization;
    using DrabeLix.Droid.Views;

    public static class BackgroundCollector
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (BackgroundCollector));

        /// <summary>
        /// 30 minutes becomes an Interval of 1,800,000 ms through
        /// TimeSpan.FromMinutes(...).TotalMilliseconds.
        /// </summary>
        private const double SyncTimerTimeoutInMinutes = 30.0;

        /// <summary>
        /// 5 minutes becomes an Interval of 300,000 ms, so the reader disconnects well before
        /// synchronization stops.
        /// </summary>
        private const double SledTimerTimeoutInMinutes = 5.0;

        private const string Tag = "BackgroundCollector";

        private static Timer syncTimer;
        private static Timer sledTimer;
        /// <summary>
        /// Guards creating and clearing both timer fields.
        /// </summary>
        private static readonly object locker = new object();

        private enum LastCalledMethod
        {
            Unknown,
            Resume,
            Pause,
            Stop
        }

        /// <summary>
        /// Holds the previous lifecycle call. Whether OnViewResume and OnViewStop act depends only
        /// on this value and the activity type.
        /// </summary>
        private static LastCalledMethod lastMethod = LastCalledMethod.Unknown;

        public static void OnViewResume(Type activityType)
        {
            // Only a resume right after a stop counts as returning from the background. Moving
            // between two activities usually pauses the first, resumes the second and then stops
            // the first, so that resume follows a pause and leaves the timers alone.
            if (lastMethod == LastCalledMethod.Stop && !IgnoreActivity(activityType))
            {
                var syncStarted = DestroySyncTimer();
                var sledStarted = DestroySledTimer();

                // True means the timer was still pending when cancelled. A timer that already
                // fired has cleared its own field, so no restore runs in that case.
                if (syncStarted)
                {
                    RestoreSyncSettings();
                }

                if (sledStarted)
                {
                    RestoreSledConnection();
                }
            }

            lastMethod = LastCalledMethod.Resume;
        }

        /// <summary>
        /// Only records the call; a pause is what lets a following stop start the timers.
        /// </summary>
        public static void OnViewPause(Type activityType)
        {
            lastMethod = LastCalledMethod.Pause;
        }

        public static void OnViewStop(Type activityType)
        {
            // A stop that follows a resume, as when one activity replaces another, does not start
            // timers.
            if (lastMethod == LastCalledMethod.Pause && !IgnoreActivity(activityType))
            {
                RunSyncStopTimer();

                RunSledStopTimer();
            }

            lastMethod = LastCalledMethod.Stop;
        }

        /// <summary>
        /// Returns true only when a sync timer object was still referenced, meaning it was started
        /// and has not yet elapsed. The field is cleared under the lock.
        /// </summary>
        private static bool DestroySyncTimer()
        {
            var timerStarted = false;

            try
            {
                lock (locker)
                {
                    if (syncTimer != null)
                    {
                        timerStarted = true;
                        syncTimer.Stop();
                        syncTimer = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Tag: {Tag} : {ex.Message}", ex);
            }

            Log.Debug($"Tag: {Tag} : {"Sync Timer stopped"}");

            return timerStarted;
        }

        private static bool DestroySledTimer()
        {
            var timerStarted = false;

            try
            {
                lock (locker)
                {
                    if (sledTimer != null)
                    {
                        timerStarted = true;
                        sledTimer.Stop();
                        sledTimer = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Tag: {Tag} : {ex.Message}", ex);
            }

            Log.Debug($"Tag: {Tag} : {"Sled Timer stopped"}");

            return timerStarted;
        }

        private static void RestoreSyncSettings()
        {
            try
            {
                // Each link is checked, so a missing performer or configuration simply skips the
                // restore.
                if (BackgroundSyncPerformer.Instance != null &&
                    ConfigurationManager.Instance != null &&
                    ConfigurationManager.Instance.ApplicationConfiguration != null)
                {
                    // Sets the performer back to the configured automatic-synchronization flag
                    // rather than forcing it on.
                    BackgroundSyncPerformer.Instance.Active = ConfigurationManager.Instance.ApplicationConfiguration.AutomaticSynchronizationActive;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Tag: {Tag} : {ex.Message}", ex);
            }
        }

        private static void RestoreSledConnection()
        {
            try
            {
                MainView.TryToConnectToLatestDevice();
            }
            catch (Exception ex)
            {
                Log.Error($"Tag: {Tag} : {ex.Message}", ex);
            }
        }

        private static void RunSyncStopTimer()
        {
            try
            {
                lock (locker)
                {
                    // A fresh timer replaces the field each time. The handler below reads the
                    // field, not a captured local.
                    syncTimer = new Timer();
                    syncTimer.Interval = TimeSpan.FromMinutes(SyncTimerTimeoutInMinutes).TotalMilliseconds;

                    syncTimer.Elapsed += (s, e) =>
                    {
                        try
                        {
                            // AutoReset stays at its default of true, so stopping here makes the
                            // timer fire only once. Clearing the field makes a later
                            // DestroySyncTimer return false.
                            if (syncTimer != null)
                            {
                                syncTimer.Stop();
                                syncTimer = null;
                            }

                            if (BackgroundSyncPerformer.Instance != null)
                            {
                                BackgroundSyncPerformer.Instance.Active = false;
                            }

                            Log.Debug($"Tag: {Tag} : {"Sync Timer done, turn off background syncronization"}");
                        }
                        catch (Exception ex)
                        {
                            Log.Error($"Tag: {Tag} : {ex.Message}", ex);
                        }
                    };

                    syncTimer.Start();

                    Log.Debug($"Tag: {Tag} : {"Sync Timer started"}");
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Tag: {Tag} : {ex.Message}", ex);
            }
        }

        private static void RunSledStopTimer()
        {
            try
            {
                lock (locker)
                {
                    sledTimer = new Timer();
                    sledTimer.Interval = TimeSpan.FromMinutes(SledTimerTimeoutInMinutes).TotalMilliseconds;

                    sledTimer.Elapsed += (s, e) =>
                    {
                        try
                        {
                            if (sledTimer != null)
                            {
                                sledTimer.Stop();
                                sledTimer = null;
                            }

                            // Battery watching stops before the disconnect. StopBatteryWatcher
                            // catches its own exceptions, so a failure there does not prevent the
                            // disconnect.
                            StopBatteryWatcher();

                            ReaderFactory.Instance.Disconnect();
                        }
                        catch (Exception ex)
                        {
                            Log.Error($"Tag: {Tag} : {ex.Message}", ex);
                        }

                        Log.Debug($"Tag: {Tag} : {"Sled Timer done, disconnect Sled"}");
                    };

                    sledTimer.Start();

                    Log.Debug($"Tag: {Tag} : {"Sled Timer started"}");
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Tag: {Tag} : {ex.Message}", ex);
            }
        }

        private static void StopBatteryWatcher()
        {
            try
            {
                SledBatteryWatcher.Instance.DisposeTimer();
            }
            catch (Exception ex)
            {
                Log.Error($"Tag: {Tag} : {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Authentication and TermsAndConditions neither start nor cancel timers, though their
        /// calls still update lastMethod.
        /// </summary>
        private static bool IgnoreActivity(Type type)
        {
            return type == typeof (Authentication) || type == typeof (TermsAndConditions);
        }
    }
}
