/*
 * Raises a per-location warning when no tag has been read at a location for a configured number of
 * seconds. Each tag read for a location replaces that location's one-shot timer, keyed by location
 * ID. When a timer fires, its entry is removed, asset counts for the location are fetched through
 * the supplied delegate, and the warning handler is called if the location has any assets.
 * Initialize must run with a valid configuration before tag reads start timers. The start, suspend
 * and resume calls reset, pause or continue all pending timers together, and one static lock
 * guards the timer dictionary.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using Cirrious.MvvmCross.Plugins.ThreadUtils;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities.Enums;
using CytaNo.Components.TagReader;

namespace DrabeLix.Core.Utils
{
    public class InventoryMonitorForIncompleteInventory
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(InventoryMonitorForIncompleteInventory));

        /// <summary>
        /// Static, so every instance of this class shares one lock even though each instance has
        /// its own timer dictionary.
        /// </summary>
        private static readonly object Locker = new object();

        /// <summary>
        /// One pending timer per location ID. An entry leaves the map when its timer fires or when
        /// DisposeLocalResources clears it, so only locations still counting down are present.
        /// </summary>
        private readonly Dictionary<int, IncompleteInventoryTimer> timers =
            new Dictionary<int, IncompleteInventoryTimer>();

        private Action<string, int> displayWarningMessageHandlerLocal;
        private InventoridAssetsCountDelegate getInventoridAssetsCountStatisticForLocationIDHandlerLocal;
        private TimeSpan period;
        private DynamicAssetConfiguration dynamicAssetConfiguration;

        public void Initialize(DynamicAssetConfiguration assetConfiguration, Action<string, int> displayWarningMessageHandler, InventoridAssetsCountDelegate getInventoridAssetsCountStatisticForLocationIDHandler)
        {
            dynamicAssetConfiguration = assetConfiguration;

            // The configuration is stored before this check, so an invalid configuration turns
            // TagRead into a no-op. In that case the handlers are neither checked nor stored.
            if (!ConfigurationIsValid())
                return;

            if (displayWarningMessageHandler == null)
                throw new ArgumentNullException();
            if (getInventoridAssetsCountStatisticForLocationIDHandler == null)
                throw new ArgumentNullException();

            // Timers left from an earlier setup are cancelled and cleared before the new period
            // takes effect.
            DisposeLocalResources();

            // Example: a setting of 90 gives a 90-second window after the latest tag read at a
            // location.
            period = TimeSpan.FromSeconds(dynamicAssetConfiguration.MaximumTimeToCompleteInventoryInSeconds);
            displayWarningMessageHandlerLocal = displayWarningMessageHandler;

            getInventoridAssetsCountStatisticForLocationIDHandlerLocal
                = getInventoridAssetsCountStatisticForLocationIDHandler;
        }

        public void TagRead(TagType tagType, ITag tag, Location location)
        {
            if (!ConfigurationIsValid())
                return;

            if (location != null)
            {
                lock (Locker)
                {
                    IncompleteInventoryTimer incompleteInventoryTimer;
                    // A read restarts the countdown: the old timer is cancelled and a fresh one of
                    // the full period replaces it, so the warning waits for a whole period without
                    // reads at that location.
                    timers.TryGetValue(location.ID, out incompleteInventoryTimer);
                    if (incompleteInventoryTimer != null)
                        incompleteInventoryTimer.Cancel();

                    var timer = new IncompleteInventoryTimer(RiseIncompleteInventoryWarning, location, period);
                    timers[location.ID] = timer;
                    // The new timer has no underlying timer until Reset arms it.
                    timer.Reset();
                }
            }
        }

        public void StartMonitoring()
        {
            lock (Locker)
            {
                // Every pending timer restarts from its full period, dropping any time already
                // elapsed or paused.
                foreach (var timer in timers)
                {
                    timer.Value.Reset();
                }
            }
        }

        public void ResumeMonitoring()
        {
            lock (Locker)
            {
                foreach (var timer in timers)
                {
                    timer.Value.Resume();
                }
            }
        }

        public void SuspendMonitoring()
        {
            lock (Locker)
            {
                foreach (var timer in timers)
                {
                    timer.Value.Pause();
                }
            }
        }

        public void DisposeLocalResources()
        {
            lock (Locker)
            {
                foreach (var timer in timers)
                {
                    var value = timer.Value;
                    value?.Cancel();
                }

                timers.Clear();
            }
        }

        #region IncompleteInventoryTimer

        /// <summary>
        /// Callback given to every timer; by the time it runs, TimerCallbackFunc has already
        /// disposed that timer. Under the shared lock it removes the location's entry and fetches
        /// counts, and the handler runs while that lock is still held. Only totalAssets decides
        /// whether the warning is shown. Any exception from the count delegate or the handler is
        /// logged and does not propagate.
        /// </summary>
        private void RiseIncompleteInventoryWarning(Location location)
        {
            if (location != null)
            {
                lock (Locker)
                {
                    IncompleteInventoryTimer incompleteInventoryTimer;
                    if (timers.TryGetValue(location.ID, out incompleteInventoryTimer))
                    {
                        if (incompleteInventoryTimer != null)
                        {
                            incompleteInventoryTimer.Cancel();
                            timers.Remove(location.ID);

                            try
                            {
                                Log.Debug($"Raise incomplete inventory warning for location: {location.Name}");
                                int totalAssets, totalFoundAssets, totalNotCategorized;
                                getInventoridAssetsCountStatisticForLocationIDHandlerLocal(location.ID, out totalAssets,
                                    out totalFoundAssets, out totalNotCategorized);

                                bool result = totalAssets > 0;

                                var displayWarningMessageHandler = displayWarningMessageHandlerLocal;
                                if (displayWarningMessageHandler != null && result)
                                {
                                    displayWarningMessageHandler(location.CompactTitle, totalAssets);
                                }
                            }
                            catch(Exception ex)
                            {
                                Log.Error("Cannot rise incomplete inventory warning.", ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One-shot countdown for a single location that can be paused and resumed. fireTime holds
        /// the absolute due time so that a resume schedules only what is left, and every state
        /// change runs under syncLockObj.
        /// </summary>
        private class IncompleteInventoryTimer
        {
            private readonly Action<Location> callback;
            private readonly Location location;
            private readonly object syncLockObj = new object();

            /// <summary>
            /// Replaced by the constructor's period argument.
            /// </summary>
            private TimeSpan period = new TimeSpan(0, 0, 0, 0, 1);
            private DateTime fireTime = DateTime.MinValue;
            private DateTime? pausedAt;

            private TimerWrapper timer;

            public IncompleteInventoryTimer(Action<Location> callback, Location location, TimeSpan period)
            {
                if (callback == null)
                    throw new ArgumentNullException();
                if (location == null)
                    throw new ArgumentNullException();

                this.location = location;
                this.callback = callback;

                Period = period;
            }

            public TimeSpan Period
            {
                get { lock (syncLockObj) { return period; } }
                set { lock (syncLockObj) { this.period =  value; } }
            }

            public void Reset()
            {
                lock (syncLockObj)
                {
                    CancelInternal();
                    pausedAt = null;
                    fireTime = DateTime.Now + Period;
                    // A -1 ms period makes the timer fire once. The old timer is disposed first,
                    // so each instance owns at most one underlying timer.
                    timer = new TimerWrapper(TimerCallbackFunc, null, Period, new TimeSpan(0, 0, 0, 0, -1));
                }
            }

            public void Pause()
            {
                // Due time and period of -1 stop the timer without discarding it. fireTime and the
                // pause start are kept for Resume.
                lock (syncLockObj)
                {
                    timer?.Change(-1, -1);
                    // pausedAt is set only on the first pause, so repeated pauses measure from the
                    // earliest one; pausing a cancelled timer records nothing.
                    if (timer != null && !pausedAt.HasValue)
                        pausedAt = DateTime.Now;
                }
            }

            public void Resume()
            {
                lock (syncLockObj)
                {
                    // The paused time is added to the due time, so only the remaining time is
                    // scheduled. A due time already passed fires at once.
                    if (timer != null)
                    {
                        if (pausedAt.HasValue)
                        {
                            // Example: period 60 s and reset at 0 s give fireTime 60 s; pausing at
                            // 20 s and resuming at 50 s moves fireTime to 90 s, and the delay
                            // scheduled is 40 s.
                            fireTime += DateTime.Now - pausedAt.Value;
                            pausedAt = null;
                        }
                        var delay = DateTime.Now < fireTime ? fireTime - DateTime.Now : TimeSpan.Zero;
                        timer.Change(delay, new TimeSpan(0, 0, 0, 0, -1));
                    }
                }
            }

            public void Cancel()
            {
                lock (syncLockObj)
                {
                    CancelInternal();
                }
            }

            private void CancelInternal()
            {
                if (timer != null)
                {

                    timer.Dispose();
                    timer = null;
                }
            }

            /// <summary>
            /// The timer is disposed before the callback runs, so a fired timer stays cancelled and
            /// a later Resume on it does nothing.
            /// </summary>
            private void TimerCallbackFunc(object state)
            {
                Cancel();
                ThreadCallbackFunc();
            }

            private void ThreadCallbackFunc()
            {
                callback(location);
            }
        }

        /// <summary>
        /// Enabled only when the configuration exists, the alert flag is on and the time limit is
        /// positive.
        /// </summary>
        private bool ConfigurationIsValid()
        {
            return dynamicAssetConfiguration!=null &&  dynamicAssetConfiguration.DisplayAlertIfInventoryIsIncomplete &&
                   dynamicAssetConfiguration.MaximumTimeToCompleteInventoryInSeconds > 0;
        }

        #endregion
    }
}
