/*
 * Gives Android code thread operations through IThreadFactory. Create wraps an action in a
 * DroidThreadWrapper, and Start, Abort, Join, Interrupt and SetBackgroundMode hand that wrapper
 * the call. DroidThreadWrapper supplies the System.Threading.Thread operations that
 * ThreadWrapper's overridable members ask for.
 */
using System;
using System.Threading;

namespace Cirrious.MvvmCross.Plugins.ThreadUtils.Droid
{
    public class ThreadFactory : IThreadFactory
    {
        /// <summary>
        /// The lock belongs to one factory instance, so IgnoteMultiUserTouches runs actions one at
        /// a time only among callers of the same instance.
        /// </summary>
        private readonly object touchLock = new object();

        public void Sleep(TimeSpan t)
        {
            Thread.Sleep(t);
        }

        public ThreadWrapper Create(Action action)
        {
            return new DroidThreadWrapper(action);
        }

        public void Start(ThreadWrapper thread)
        {
            thread.Start();
        }

        public void Abort(ThreadWrapper thread)
        {
            thread.Abort();
        }

        public void Join(ThreadWrapper thread)
        {
            thread.Join();
        }

        public void Interrupt(ThreadWrapper thread)
        {
            thread.Interrupt();
        }

        public void SetBackgroundMode(ThreadWrapper thread, bool isBackground)
        {
            thread.SetBackgroundMode(isBackground);
        }

        /// <summary>
        /// Runs the actions one at a time, so a second touch waits for the first one's work.
        /// </summary>
        public void IgnoteMultiUserTouches(Action action)
        {
            lock (touchLock)
            {
                action();
            }
        }

        public void QueueUserWorkItem(Action<object> action)
        {
            // The lambda adapts Action<object> to the pool's WaitCallback; no state object is
            // passed, so the action receives null.
            ThreadPool.QueueUserWorkItem(state => action(state));
        }
    }

    public class DroidThreadWrapper : ThreadWrapper
    {
        public DroidThreadWrapper(Action action)
            : base(action)
        {
        }

        protected override Thread Create(Action action)
        {
            // The thread is created unstarted; Start must run before Join, which throws on a
            // thread that was never started.
            return new Thread(() => action());
        }

        protected override void Start(Thread thread)
        {
            thread.Start();
        }

        /// <summary>
        /// .NET cannot abort a thread; the thread is interrupted instead, which ends it at its next
        /// wait or sleep.
        /// </summary>
        protected override void Abort(Thread thread)
        {
            // Interrupt takes effect only when the thread blocks in a wait, sleep or join; a
            // thread that never blocks keeps running.
            thread.Interrupt();
        }

        protected override void Join(Thread thread)
        {
            thread.Join();
        }

        protected override void Interrupt(Thread thread)
        {
            thread.Interrupt();
        }

        protected override void SetBackgroundMode(Thread thread, bool isBackground)
        {
            thread.IsBackground = isBackground;
        }

        protected override bool IsCurrentThreadLocal(Thread thread)
        {
            // True only when called from the wrapped thread itself.
            return Thread.CurrentThread == thread;
        }
    }
}
