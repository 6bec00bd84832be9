/*
 * Runs an action once on a fresh thread each time Active turns true, and clears Active when the
 * action finishes or is stopped. Setting Active false aborts and joins the thread through the
 * MvvmCross thread factory. syncLockObj serializes switching, while activeLockObj guards the flag
 * and thread reference so the running thread's completion handler can update them without waiting
 * on a switch.
 */
namespace DrabeLix.Core.Synchronization.Threading
{
    using System;

    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using Cirrious.MvvmCross.Plugins.ThreadUtils;

    using Cirrious.MvvmCross.ExtensionMethods;

    public class SwitchThread : IMvxServiceConsumer<IThreadFactory>
    {
        private readonly object activeLockObj = new object();
        private readonly object syncLockObj = new object();

        private Action threadStart;
        private bool isBackground;
        private bool active;

        private IThreadFactory threadFactory;
        private ThreadWrapper thread;

        public SwitchThread(Action threadStart)
        {
            this.threadStart = threadStart;
        }

        ~SwitchThread()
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

            // The flag changes before Start or Stop runs, so an aborted thread's OnExecuted sees
            // Active already false and leaves the reference for Stop.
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
                            this.Start();
                        }
                        else
                        {
                            this.Stop();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read only by Start, so a change applies to the next thread created.
        /// </summary>
        public bool IsBackground
        {
            get
            {
                return this.isBackground;
            }

            set
            {
                this.isBackground = value;
            }
        }

        /// <summary>
        /// True only when called on the thread this instance started and still holds.
        /// </summary>
        public bool IsCurrentThread
        {
            get
            {
                lock (this.activeLockObj)
                {
                    return this.thread?.IsCurrentThread ?? false;
                }
            }
        }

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

        private void Start()
        {
            lock (this.activeLockObj)
            {
                // The reference is stored before the thread starts, so OnExecuted's reset cannot
                // be overwritten by it.
                this.thread = this.ThreadFactory.Create(this.Execute);
            }

            this.ThreadFactory.SetBackgroundMode(this.thread, this.isBackground);
            this.ThreadFactory.Start(this.thread);
        }

        private void Stop()
        {
            if (this.thread != null)
            {
                this.ThreadFactory.Abort(this.thread);
                // activeLockObj is not held here, so the aborted thread's OnExecuted can take it
                // and end, letting Join return.
                this.ThreadFactory.Join(this.thread);

                lock (this.activeLockObj)
                {
                    this.thread = null;
                }
            }
        }

        private void Execute()
        {
            try
            {
                this.threadStart();
            }
            finally
            {
                this.OnExecuted();
            }
        }

        /// <summary>
        /// Clears state only while Active is still set, meaning the action ended by itself; after
        /// Stop the flag is already false.
        /// </summary>
        private void OnExecuted()
        {
            lock (this.activeLockObj)
            {
                if (this.active)
                {
                    this.active = false;
                    this.thread = null;
                }
            }
        }
    }
}
