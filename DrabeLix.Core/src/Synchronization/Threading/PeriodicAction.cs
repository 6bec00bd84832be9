/*
 * Runs a callback repeatedly, pausing for Period between the end of one run and the start of the
 * next. Setting Active true starts the callback on a SwitchThread; a run that ends while still
 * active re-arms the AutoStopTimer, whose tick starts the next run or, if the previous one is
 * still marked running, re-arms again. Setting Active false aborts the thread unless called from
 * it and cancels the timer.
 */
namespace DrabeLix.Core.Synchronization.Threading
{
    using System;

    public class PeriodicAction
    {
        /// <summary>
        /// activeLockObj guards only the flag; syncLockObj serializes state changes and ticks and
        /// is taken before activeLockObj.
        /// </summary>
        private readonly object activeLockObj = new object();
        private readonly object syncLockObj = new object();

        private readonly Action callback;
        private readonly SwitchThread thread;
        private readonly AutoStopTimer timer;

        private bool active;

        public PeriodicAction(Action callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException();
            }

            this.callback = callback;
            this.thread = new SwitchThread(this.ThreadStartFunc);
            this.timer = new AutoStopTimer(this.TimerTickFunc);
        }

        /// <summary>
        /// Turning Active off at finalization stops the thread and any pending timer.
        /// </summary>
        ~PeriodicAction()
        {
            this.Active = false;
        }

        public bool Active
        {
            get
            {
                lock (this.activeLockObj)
                {
                    return this.active;
                }
            }

            set
            {
                lock (this.syncLockObj)
                {
                    if (this.Active != value)
                    {
                        lock (this.activeLockObj)
                        {
                            this.active = value;
                        }

                        if (value)
                        {
                            this.ExecuteThread();
                        }
                        else
                        {
                            this.Stop();
                        }
                    }
                }
            }
        }

        public TimeSpan Period
        {
            get
            {
                lock (this.syncLockObj)
                {
                    return this.timer.Period;
                }
            }

            set
            {
                lock (this.syncLockObj)
                {
                    this.timer.Period = value;
                }
            }
        }

        private void ExecuteThread()
        {
            this.thread.Active = true;
        }

        private void Restart()
        {
            this.timer.Reset();
        }

        private void Stop()
        {
            // When Active is cleared from inside the callback, aborting and joining the current
            // thread would end or block the caller, so that run is left to finish.
            if (!this.thread.IsCurrentThread)
            {
                this.thread.Active = false;
            }

            this.timer.Cancel();
        }

        private void ThreadStartFunc()
        {
            try
            {
                this.callback();
            }
            finally
            {
                lock (this.activeLockObj)
                {
                    if (this.active)
                    {
                        this.Restart();
                    }
                }
            }
        }

        /// <summary>
        /// The tick can arrive before SwitchThread clears its flag after a run, so it re-arms
        /// instead of starting an overlapping run.
        /// </summary>
        private void TimerTickFunc()
        {
            lock (this.syncLockObj)
            {
                if (this.active)
                {
                    if (this.thread.Active)
                    {
                        this.Restart();
                    }
                    else
                    {
                        this.ExecuteThread();
                    }
                }
            }
        }
    }
}
