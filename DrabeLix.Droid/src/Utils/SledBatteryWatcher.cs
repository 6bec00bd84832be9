/*
 * Watches a reader's battery through a single shared instance. StartWatchingOnBattery replaces any
 * running timer with a new one that fires every ten minutes, and each tick checks the connection
 * and then the battery level. A tick with no connected reader stops watching; a level of 20
 * percent or less shows a warning dialog on the current top activity. Errors during start and
 * during ticks are logged, not thrown. The timer field is shared between callers and the timer
 * thread, so it changes under the static lock.
 */
using System;
using System.Timers;
using Android.App;
using Android.Content;
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Core.Devices;

namespace DrabeLix.Droid.Utils
{
    /// <summary>
    /// Observer of the SLED battery level
    /// </summary>
    public class SledBatteryWatcher : IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>, IMvxServiceConsumer
    {
        #region Properties

        /// <summary>
        /// The log
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(SledBatteryWatcher));

        /// <summary>
        /// The tag
        /// </summary>
        private const string Tag = "SledBatteryWatcher";

        /// <summary>
        /// The time interval
        /// </summary>
        private const int IntervalMins = 10;

        /// <summary>
        /// The locker
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// The instance
        /// </summary>
        private static SledBatteryWatcher instance;

        /// <summary>
        /// The timer
        /// </summary>
        private volatile Timer timer;

        /// <summary>
        /// The private constructor leaves Instance as the only way to get the watcher.
        /// </summary>
        private SledBatteryWatcher()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static SledBatteryWatcher Instance
        {
            get
            {
                // Double-checked: the lock is taken only while no instance exists. The second test
                // stops two threads that both passed the first from creating two instances.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new SledBatteryWatcher();
                        }
                    }
                }

                return instance;
            }
        }

        #endregion

        /// <summary>
        /// Starts the watching on battery.
        /// </summary>
        public void StartWatchingOnBattery()
        {
            try
            {
                // Any earlier timer is stopped and dropped first, so repeated starts leave one
                // running timer, and the null test below then creates a fresh one.
                DisposeTimer();

                if (timer == null)
                {
                    lock (locker)
                    {
                        if (timer == null)
                        {
                            // Interval is in milliseconds: ten minutes gives 600000.
                            timer = new Timer {Interval = TimeSpan.FromMinutes(IntervalMins).TotalMilliseconds};
                        }
                    }
                }

                // The handler is attached only to the new timer, so each timer has one
                // subscription.
                timer.Elapsed += TimerElapsed;
                timer.Start();
            }
            catch (Exception e)
            {
                Log.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Disposes the timer.
        /// </summary>
        public void DisposeTimer()
        {
            if (timer != null)
            {
                lock (locker)
                {
                    if (timer != null)
                    {
                        timer.Stop();
                        timer = null;
                    }
                }
            }
        }

        /// <summary>
        /// Timers elapsed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ElapsedEventArgs" /> instance containing the event data.</param>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Once no reader is connected, the timer is disposed and watching ends until
                // StartWatchingOnBattery is called again.
                if (!ReaderFactory.Instance.IsConnected)
                {
                    DisposeTimer();
                    return;
                }

                // Only this reader factory's battery is read. The general connection test above
                // decides whether watching continues.
                if (Cynenia1128ReaderFactory.Instance.IsConnected)
                {
                    var batteryLevel = Cynenia1128ReaderFactory.Instance.Reader.GetBatteryLevelCommand();

                    if (batteryLevel <= 20)
                    {
                        ShowWarningMessage(batteryLevel, Cynenia1128ReaderFactory.Instance.ReaderName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Shows the warning message.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="readerName">Name of the reader.</param>
        private void ShowWarningMessage(int level, string readerName)
        {
            // Elapsed from System.Timers.Timer runs on a thread-pool thread, so the dialog is
            // built on the top activity's UI thread.
            var topActivity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;
            topActivity.RunOnUiThread(() =>
            {
                using (var alert = new AlertDialog.Builder(topActivity))
                {
                    // The dialog can't be cancelled, so it stays until OK is pressed. The OK
                    // handler does nothing beyond closing it.
                    alert.SetCancelable(false);
                    alert.SetMessage(string.Format("Current battery level: {0}%. Please connect charger to {1}.", level, readerName));
                    alert.SetTitle("Low " + readerName + " battery level");
                    alert.SetPositiveButton("OK", (s, arg) => { });
                    alert.Show();
                }
            });
        }
    }
}
