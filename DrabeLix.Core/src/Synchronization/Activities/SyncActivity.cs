/*
 * Base class for one step of a synchronization run. A caller subscribes to the events, assigns
 * State and calls Execute, which raises OnExecuting and hands control to the subclass's OnExecute.
 * Subclasses often start asynchronous requests and finish later from their callbacks with
 * InvokeOnExecuted or InvokeOnError; InvokeOnError may run OnExecute again before it raises
 * OnError. Progress goes out through SetProgressRange, SetProgress and IncreaseProgress. Recursive
 * subclasses check Canceled through DoRecursiveJob before each round.
 */
using System;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Core.Synchronization.EventArgs;
using DrabeLix.Core.Synchronization.Interfaces;
using DrabeLix.Plugins.DeviceUID;

namespace DrabeLix.Core.Synchronization.Activities
{
    public abstract class SyncActivity : IMvxServiceConsumer<IDeviceUID>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (SyncActivity));

        /// <summary>
        /// failsCount belongs to the instance and is never reset, so the retry budget covers the
        /// whole life of the activity.
        /// </summary>
        private const int maxFailsCount = 2;
        private int failsCount;

        /// <summary>
        /// Last value passed to SetProgress; IncreaseProgress adds to it, and SetProgressRange does
        /// not reset it.
        /// </summary>
        private int currentProgress;

        private SyncSharedState state;

        public abstract string Title { get; }

        public bool LongRunningActivity
        {
            // Decided by the runtime type, so a subclass opts in just by implementing
            // ILongRunningActivity.
            get { return this is ILongRunningActivity; }
        }

        public SyncSharedState State
        {
            get { return state; }
            set { state = value; }
        }

        public event EventHandler<ActivityExecutingEventArgs> OnExecuting;

        public event EventHandler<ActivityExecutedEventArgs> OnExecuted;

        public event EventHandler<ExceptionCatchedEventArgs> OnError;

        public event EventHandler<WarningEventArgs> OnWarning;

        public event EventHandler<ProgressRangeEventArgs> OnSetProgressRange;

        public event EventHandler<ProgressEventArgs> OnProgress;

        protected SyncActivity()
        {
        }

        protected abstract void OnExecute();

        public Common.Entities.Synchronization.EntityVersion CurrentVersion
        {
            // Reads and writes go straight to the shared state, so State must be assigned first or
            // a NullReferenceException follows.
            get { return state.CurrentVersion; }
            set { state.CurrentVersion = value; }
        }

        public Common.Entities.Synchronization.EntityVersion MaxVersion
        {
            get { return state.MaxVersion; }
            set { state.MaxVersion = value; }
        }

        public bool Canceled { get; set; }

        public void Execute()
        {
            InvokeOnExecuting();
            SetProgressRange(0, 0);
            try
            {
                OnExecute();
            }
            catch (Exception ex)
            {
                // Only exceptions thrown synchronously by OnExecute land here; failures found
                // later in asynchronous callbacks must call InvokeOnError themselves.
                Log.Error("Error in activity " + ToString() + ": " + ex.Message, ex);
                InvokeOnError(new ExceptionCatchedEventArgs(ex.Message));
            }
        }

        /// <summary>
        /// Only runs CleanUp; it does not set Canceled, so recursive work stops only when that
        /// property is set separately.
        /// </summary>
        public void OnCancel()
        {
            CleanUp();
        }

        /// <summary>
        /// Subclasses call this before each round. When Canceled is set it raises OnExecuted, so a
        /// canceled activity still ends as executed, and it returns true to tell the caller to
        /// stop.
        /// </summary>
        public virtual bool DoRecursiveJob()
        {
            if (Canceled)
            {
                InvokeOnExecuted();
            }

            return Canceled;
        }

        protected void InvokeOnExecuting()
        {
            Log.Debug("Executing activity " + ToString());

            var e = new ActivityExecutingEventArgs(this);
            var eh = OnExecuting;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        protected virtual bool ShouldRetryOnFail
        {
            get { return true; }
        }

        protected void InvokeOnExecuted()
        {
            Log.Debug("Executing activity " + ToString());

            var e = new ActivityExecutedEventArgs(this);
            var eh = OnExecuted;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        protected void InvokeOnError(ExceptionCatchedEventArgs e)
        {
            // Incremented before the check: with maxFailsCount 2, fail counts 1 and 2 retry and
            // count 3 falls through to OnError.
            failsCount++;
            Log.Error("Error in activity " + ToString() + ": " + e.Message);
            // A retry calls OnExecute directly, not Execute, so OnExecuting is not raised again
            // and the retry handles its own exceptions.
            if (ShouldRetryOnFail && failsCount <= maxFailsCount)
            {
                Log.Warn("Retrying activity " + ToString());
                try
                {
                    OnExecute();
                }
                catch (Exception ex)
                {
                    Log.Error("Error in activity " + ToString() + ": " + ex.Message, ex);
                    InvokeOnError(new ExceptionCatchedEventArgs(ex.Message));
                }
                // Returning here keeps OnError subscribers from seeing an error that a retry is
                // trying to recover from.
                return;
            }

            var eh = OnError;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        protected void InvokeOnWarning(WarningEventArgs e)
        {
            if (OnWarning != null) OnWarning(this, e);
        }

        protected void SetProgressRange(int minValue, int maxValue)
        {
            if (OnSetProgressRange != null)
            {
                OnSetProgressRange(this, new ProgressRangeEventArgs(minValue, maxValue));
            }
        }

        protected void SetProgress(int value)
        {
            currentProgress = value;
            if (OnProgress != null)
            {
                OnProgress(this, new ProgressEventArgs(value));
            }
        }

        protected void IncreaseProgress(int value)
        {
            SetProgress(currentProgress + value);
        }

        protected virtual void CleanUp()
        {
            // Left for child-classes
        }


        protected string GetDeviceId()
        {
            // Resolved through the MvvmCross service locator, which the
            // IMvxServiceConsumer<IDeviceUID> interface on this class makes available.
            return this.GetService<IDeviceUID>().GetDeviceUID();
        }

        protected string GetDeviceInfo()
        {
            return this.GetService<IDeviceUID>().GetDeviceInfo();
        }
    }
}
