/*
 * Wraps one System.Threading.Thread, which a subclass builds when the wrapper is constructed. Each
 * public operation passes that thread to a protected abstract method, so every platform subclass
 * supplies the real thread behaviour.
 */
using System;

namespace Cirrious.MvvmCross.Plugins.ThreadUtils
{
    public abstract class ThreadWrapper
    {
        /// <summary>
        /// Assigned once in the constructor; every public member passes this same thread to its
        /// abstract counterpart.
        /// </summary>
        private readonly System.Threading.Thread threadLocal;

        /// <summary>
        /// The abstract Create is called from the base constructor, so the subclass override runs
        /// before the subclass constructor body and must not rely on anything set there.
        /// </summary>
        public ThreadWrapper(Action action)
        {
            threadLocal = CrateLocal(action);
        }

        private System.Threading.Thread CrateLocal(Action action)
        {
            return Create(action);
        }

        protected abstract System.Threading.Thread Create(Action action);

        public bool IsCurrentThread
        {
            get { return IsCurrentThreadLocal(threadLocal); }
        }

        public void Start()
        {
            Start(threadLocal);
        }

        protected abstract void Start(System.Threading.Thread thread);

        public void Abort()
        {
            Abort(threadLocal);
        }

        protected abstract void Abort(System.Threading.Thread thread);

        public void Join()
        {
            Join(threadLocal);
        }

        protected abstract void Join(System.Threading.Thread thread);

        public void Interrupt()
        {
            Interrupt(threadLocal);
        }

        protected abstract void Interrupt(System.Threading.Thread thread);

        public void SetBackgroundMode(bool isBackground)
        {
            SetBackgroundMode(threadLocal, isBackground);
        }

        protected abstract void SetBackgroundMode(System.Threading.Thread thread, bool isBackground);

        protected abstract bool IsCurrentThreadLocal(System.Threading.Thread thread);
    }
}
