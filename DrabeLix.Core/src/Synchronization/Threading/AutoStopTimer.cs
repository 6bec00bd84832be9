/*
 * Provides a one-shot, resettable delay: Reset arms a timer for Period, and when it fires the
 * timer cancels itself and runs the callback on a new thread from the MvvmCross thread factory.
 * All timer state is guarded by one lock, and Reset discards any pending timer first, so at most
 * one is pending.
 */
namespace DrabeLix.Core.Synchronization.Threading
{
    using System;

    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using Cirrious.MvvmCross.Plugins.ThreadUtils;

    using Cirrious.MvvmCross.ExtensionMethods;

    public class AutoStopTimer : IMvxServiceConsumer<IThreadFactory>
    {
        private readonly object syncLockObj = new object();
        
        /// <summary>
        /// Defaults to 1 millisecond, so Reset without setting Period fires almost at once.
        /// </summary>
        private TimeSpan period = new TimeSpan(0, 0, 0, 0, 1);
        private bool active;

        private TimerWrapper timer;
        private Action callback;

        private IThreadFactory threadFactory;

        public AutoStopTimer(Action callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException();
            }

            this.callback = callback;
        }

        public bool Active
        {
            get
            {
                lock (this.syncLockObj)
                {
                    return this.active;
                }
            }
        }

        public TimeSpan Period
        {
            get
            {
                lock (this.syncLockObj)
                {
                    return this.period;
                }
            }

            set
            {
                lock (this.syncLockObj)
                {
                    this.period = value;
                }
            }
        }

        /// <summary>
        /// Resolved through the MvvmCross service locator on first use and cached afterwards.
        /// </summary>
        private IThreadFactory ThreadFactory
        {
            get
            {
                if (this.threadFactory == null)
                {
                    this.threadFactory = this.GetService<IThreadFactory>();
                }

                return this.threadFactory;
            }
        }

        public void Reset()
        {
            lock (this.syncLockObj)
            {
                this.CancelInternal();

                // The -1 millisecond period turns off repetition, so the timer fires once after
                // this.period; a new Period applies only from the next Reset.
                this.timer = new TimerWrapper(this.TimerCallbackFunc, null, this.period, new TimeSpan(0, 0, 0, 0, -1));
                this.active = true;
            }
        }

        public void Cancel()
        {
            lock (this.syncLockObj)
            {
                this.CancelInternal();
            }
        }

        private void CancelInternal()
        {
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }

            this.active = false;
        }

        /// <summary>
        /// Cancel disposes the timer and clears Active before the callback starts, and the callback
        /// then runs on its own thread rather than the timer's.
        /// </summary>
        private void TimerCallbackFunc(object state)
        {
            this.Cancel();

            var thread = this.ThreadFactory.Create(this.ThreadCallbackFunc);
            this.ThreadFactory.Start(thread);
        }

        private void ThreadCallbackFunc()
        {
            this.callback();
        }
    }
}
