/*
 * Runs a list of sync activities on a worker thread through a SequentialWorkflow and re-raises the
 * workflow's events to its own subscribers. The constructor gives each activity the shared
 * SyncSharedState and queues it in the workflow. Run then starts a thread whose body attaches
 * forwarding handlers and calls workflow.Execute. Completion, cancellation and errors all end in
 * Collect, whether the workflow reports them or they are thrown out of it. Collect calls OnCancel
 * on the workflow's current activity, detaches the handlers and empties the workflow. When a
 * subclass turns on RunInSyncMode, Run blocks until one of those ending paths signals
 * completionResetEvent.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DrabeLix.Core.Synchronization.Activities;
using DrabeLix.Common.Exceptions;
using DrabeLix.Core.Synchronization.EventArgs;
using Cirrious.MvvmCross.Plugins.ThreadUtils;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.ExtensionMethods;
using DrabeLix.Plugins.RestSharp;

namespace DrabeLix.Core.Synchronization
{
    /// <summary>
    /// Implementing IMvxServiceConsumer&lt;IThreadFactory&gt; is what lets the ThreadFactory
    /// property use the MvvmCross GetService extension for IThreadFactory.
    /// </summary>
    public class OperationProcessor : IMvxServiceConsumer<IThreadFactory>
    {
        /// <summary>
        /// Auto-reset and initially unsignaled: each Set releases one WaitOne in Run and then
        /// resets itself. Every ending path sets it only when RunInSyncMode is true, which matches
        /// the only place that waits on it.
        /// </summary>
        private readonly AutoResetEvent completionResetEvent = new AutoResetEvent(false);

        private readonly List<SyncActivity> activities;

        /// <summary>
        /// Filled once by Init in constructor order; after Collect it holds no activities and its
        /// cursor is reset.
        /// </summary>
        private readonly SequentialWorkflow workflow = new SequentialWorkflow();

        /// <summary>
        /// Assigned to every activity's State in Init, so all activities of this processor share
        /// the same object.
        /// </summary>
        private readonly SyncSharedState syncSharedState;

        /// <summary>
        /// Null until Run creates a thread; Cancel checks it, so cancelling before Run only flags
        /// the processor and the workflow.
        /// </summary>
        private ThreadWrapper thread;

        /// <summary>
        /// Resolved lazily by the ThreadFactory property; once set it is never replaced.
        /// </summary>
        private IThreadFactory threadFactory;

        /// <summary>
        /// Activities are attached to the workflow immediately and in list order, which is also the
        /// order in which they later run.
        /// </summary>
        public OperationProcessor(List<SyncActivity> activities, SyncSharedState syncSharedState, bool firstStep)
        {
            this.activities = activities;
            this.syncSharedState = syncSharedState;
            // Only stored and exposed through the property; nothing in this class reads it.
            this.FirstStep = firstStep;
            Init();
        }

        public event EventHandler<ActivityExecutingEventArgs> OnActivityExecuting;
        public event EventHandler<ActivityExecutedEventArgs> OnActivityExecuted;


        public event EventHandler<ProcessStartEventArgs> OnStarted;
        public event EventHandler<ActivityExecutedEventArgs> OnCompleted;
        public event EventHandler<ActivityExecutedEventArgs> OnCanceled;
        public event EventHandler<ExceptionCatchedEventArgs> OnError;
        public event EventHandler<WarningEventArgs> OnWarning;
        public event EventHandler<ProgressRangeEventArgs> SetProgressRange;
        public event EventHandler<ProgressEventArgs> OnProgress;

        public bool FirstStep { get; private set; }

        /// <summary>
        /// Subclasses override this to return true so that Run waits for the run to end. The base
        /// returns false, so Run returns as soon as the thread is started.
        /// </summary>
        protected virtual bool RunInSyncMode
        {
            get { return false; }
        }

        public bool Canceled { get; private set; }

        /// <summary>
        /// Starts ThreadFunc on a thread from the factory. In sync mode the caller's thread stays
        /// blocked until Completed, Canceled or an error path sets completionResetEvent.
        /// </summary>
        public virtual void Run()
        {
            this.thread = ThreadFactory.Create(this.ThreadFunc);
            ThreadFactory.Start(this.thread);
            if (RunInSyncMode)
            {
                completionResetEvent.WaitOne();

            }
        }

        /// <summary>
        /// Flags cancellation and tells the workflow to stop. Stopping marks every activity
        /// canceled and makes the workflow raise Canceled instead of starting the next activity.
        /// Then the worker thread is interrupted if Run has created one.
        /// </summary>
        public void Cancel()
        {
            Canceled = true;
            workflow.Stop();
            if (this.thread != null)
            {
                ThreadFactory.Interrupt(this.thread);
            }
        }

        protected virtual void Workflow_ProcessCompletionEventsAdditionally()
        {
        }

        /// <summary>
        /// Resolves IThreadFactory from the MvvmCross service registry on first use and caches it
        /// in threadFactory.
        /// </summary>
        private IThreadFactory ThreadFactory
        {
            get
            {
                return this.threadFactory ?? (this.threadFactory = this.GetService<IThreadFactory>());
            }
        }

        /// <summary>
        /// Each activity gets the shared state before it is handed to the workflow, so the state is
        /// in place before any activity can run.
        /// </summary>
        private void Init()
        {
            foreach (var activity in activities)
            {
                activity.State = syncSharedState;
                this.workflow.AddActivity(activity);
            }
        }

        /// <summary>
        /// Worker thread body. An exception thrown out of Process ends the run the same way a
        /// workflow-reported error does: a waiting caller is released, OnError is raised with a
        /// message, then Collect runs.
        /// </summary>
        private void ThreadFunc()
        {
            try
            {
                Process();
            }
            catch (AssetLimitExceededException)
            {
                // The asset limit case reports the localized Resources.AssetLimitExceeded text
                // instead of the exception's own message. Set comes before OnError, so a caller
                // blocked in Run is released even if an OnError handler throws.
                if (RunInSyncMode)
                {
                    completionResetEvent.Set();
                }
                if (OnError != null)
                {
                    OnError(this, new ExceptionCatchedEventArgs(Resources.AssetLimitExceeded));
                }
                Collect();
            }
            catch (SnapshotNotFoundException ex)
            {
                if (RunInSyncMode)
                {
                    completionResetEvent.Set();
                }
                if (OnError != null)
                {
                    OnError(this, new ExceptionCatchedEventArgs(ex.Message));
                }
                Collect();
            }
            catch (Exception ex)
            {
                // Any other exception is reported through its Message, with the same release,
                // report and cleanup order as above.
                if (RunInSyncMode)
                {
                    completionResetEvent.Set();
                }
                if (OnError != null)
                {
                    OnError(this, new ExceptionCatchedEventArgs(ex.Message));
                }
                Collect();
            }
        }

        /// <summary>
        /// Handlers are attached on the worker thread right before Execute and detached again in
        /// Collect. Execute starts only the first activity; each later one is started from the
        /// previous activity's OnExecuted event.
        /// </summary>
        private void Process()
        {
            this.workflow.ActivityExecuting += Workflow_ActivityExecuting;
            this.workflow.ActivityExecuted += Workflow_ActivityExecuted;
            this.workflow.ExceptionCatched += Workflow_ExceptionCatched;
            this.workflow.WarningCatched += Workflow_WarningCatched;
            this.workflow.Canceled += Workflow_Canceled;
            this.workflow.Started += Workflow_Started;
            this.workflow.Completed += Workflow_Completed;
            this.workflow.SetProgressRange += Workflow_SetProgressRange;
            this.workflow.OnProgress += Workflow_OnProgress;            
            this.workflow.Execute();
            
        }

        /// <summary>
        /// This forwarder and the ones below re-raise workflow events unchanged, keeping the
        /// original sender; the null check skips raising when nobody subscribed.
        /// </summary>
        private void Workflow_SetProgressRange(object sender, ProgressRangeEventArgs e)
        {
            if (this.SetProgressRange != null)
            {
                this.SetProgressRange(sender, e);
            }
        }

        private void Workflow_OnProgress(object sender, ProgressEventArgs e)
        {
            if (this.OnProgress != null)
            {
                this.OnProgress(sender, e);
            }
        }

        private void Workflow_ActivityExecuting(object sender, ActivityExecutingEventArgs e)
        {
            if (this.OnActivityExecuting != null)
            {
                this.OnActivityExecuting(sender, e);
            }
        }

        private void Workflow_ActivityExecuted(object sender, ActivityExecutedEventArgs e)
        {
            if (this.OnActivityExecuted != null)
            {
                this.OnActivityExecuted(sender, e);
            }
        }

        /// <summary>
        /// An activity error ends the run: a waiting caller is released, the error is reported,
        /// then Collect runs. The sender here is the workflow itself, because SequentialWorkflow
        /// forwards errors with itself as sender.
        /// </summary>
        private void Workflow_ExceptionCatched(object sender, ExceptionCatchedEventArgs e)
        {            
            if (RunInSyncMode)
            {
                completionResetEvent.Set();
            }
            if (this.OnError != null)
            {
                
                this.OnError(sender, e);
            }
            Collect();
        }

        private void Workflow_WarningCatched(object sender, WarningEventArgs e)
        {
            if(this.OnWarning != null)
            {
                this.OnWarning(sender, e);
            }
        }

        private void Workflow_Started(object sender, ProcessStartEventArgs e)
        {
            if (this.OnStarted != null)
            {
                this.OnStarted(sender, e);
            }
            
        }

        /// <summary>
        /// Raised once the last added activity reports OnExecuted. Collect runs inside that event,
        /// so cleanup happens on the thread that raised the last activity's OnExecuted.
        /// </summary>
        private void Workflow_Completed(object sender, ActivityExecutedEventArgs e)
        {
            if (RunInSyncMode)
            {
                completionResetEvent.Set();
            }
            if (this.OnCompleted != null)
            {
                this.OnCompleted(sender, e);
            }
            Collect();
        }

        /// <summary>
        /// Raised by the workflow after Cancel, when the running activity finishes and the next one
        /// would have started. The sender is the activity that just finished.
        /// </summary>
        private void Workflow_Canceled(object sender, ActivityExecutedEventArgs e)
        {
            if (RunInSyncMode)
            {
                completionResetEvent.Set();
            }
            if (this.OnCanceled != null)
            {
                this.OnCanceled(sender, e);
            }

            Collect();
        }

        /// <summary>
        /// The rollback must come first. It reads workflow.Current, and workflow.Collect clears the
        /// list and resets the cursor, after which Current is null.
        /// </summary>
        private void Collect()
        {
            RollbackCurrentActivity();

            // Detaching from the workflow before workflow.Collect stops any further forwarding to
            // this processor's subscribers.
            this.workflow.ActivityExecuting -= Workflow_ActivityExecuting;
            this.workflow.ActivityExecuted -= Workflow_ActivityExecuted;
            this.workflow.ExceptionCatched -= Workflow_ExceptionCatched;
            this.workflow.WarningCatched -= Workflow_WarningCatched;
            this.workflow.Canceled -= Workflow_Canceled;
            this.workflow.Started -= Workflow_Started;
            this.workflow.Completed -= Workflow_Completed;
            this.workflow.SetProgressRange -= Workflow_SetProgressRange;
            this.workflow.OnProgress -= Workflow_OnProgress;
            this.workflow.Collect();

            this.ClearActivityExecutingHandler(OnActivityExecuting);
            this.ClearActivityExecutedHandler(OnActivityExecuted);
            this.ClearStartedHandler(OnStarted);
            this.ClearCompletedHandler(OnCompleted);
            this.ClearCanceledHandler(OnCanceled);
            this.ClearErrorHandler(OnError);
            this.ClearWarningHandler(OnWarning);
            this.ClearSetProgressRangeHandler(SetProgressRange);
            this.ClearProgressHandler(OnProgress);
        }

        /// <summary>
        /// Calls OnCancel on whichever activity the workflow cursor points at. After Completed that
        /// is the last activity; after Canceled it is the one that was about to start. When the
        /// cursor is out of range, nothing is called.
        /// </summary>
        private void RollbackCurrentActivity()
        {
            var currentActivity = this.workflow.Current;
            if (currentActivity != null)
            {
                currentActivity.OnCancel();
            }
        }

        /// <summary>
        /// A null delegate means the event has no subscribers, so there is no invocation list to
        /// walk. The other Clear methods follow the same pattern for their own event types.
        /// </summary>
        private void ClearActivityExecutingHandler(EventHandler<ActivityExecutingEventArgs> @delegate)
        {
            if (@delegate != null)
            {
                foreach (var del in @delegate.GetInvocationList())
                {
                    @delegate -= del as EventHandler<ActivityExecutingEventArgs>;
                }
            }
        }

        private void ClearActivityExecutedHandler(EventHandler<ActivityExecutedEventArgs> @delegate)
        {
            if (@delegate != null)
            {
                foreach (var del in @delegate.GetInvocationList())
                {
                    @delegate -= del as EventHandler<ActivityExecutedEventArgs>;
                }
            }
        }

        private void ClearStartedHandler(EventHandler<ProcessStartEventArgs> @delegate)
        {
            if (@delegate != null)
            {
                foreach (var del in @delegate.GetInvocationList())
                {
                    @delegate -= del as EventHandler<ProcessStartEventArgs>;
                }
            }
        }

        private void ClearCompletedHandler(EventHandler<ActivityExecutedEventArgs> @delegate)
        {
            if (@delegate != null)
            {
                foreach (var del in @delegate.GetInvocationList())
                {
                    @delegate -= del as EventHandler<ActivityExecutedEventArgs>;
                }
            }
        }

        private void ClearCanceledHandler(EventHandler<ActivityExecutedEventArgs> @delegate)
        {
            if (@delegate != null)
            {
                foreach (var del in @delegate.GetInvocationList())
                {
                    @delegate -= del as EventHandler<ActivityExecutedEventArgs>;
                }
            }
        }

        private void ClearWarningHandler(EventHandler<WarningEventArgs> @delegate)
        {
            if (@delegate != null)
            {
                foreach (var del in @delegate.GetInvocationList())
                {
                    @delegate -= del as EventHandler<WarningEventArgs>;
                }
            }
        }

        private void ClearErrorHandler(EventHandler<ExceptionCatchedEventArgs> @delegate)
        {
            if (@delegate != null)
            {
                foreach (var del in @delegate.GetInvocationList())
                {
                    @delegate -= del as EventHandler<ExceptionCatchedEventArgs>;
                }
            }
        }

        private void ClearSetProgressRangeHandler(EventHandler<ProgressRangeEventArgs> @delegate)
        {
            if (@delegate != null)
            {
                foreach (var del in @delegate.GetInvocationList())
                {
                    @delegate -= del as EventHandler<ProgressRangeEventArgs>;
                }
            }
        }

        private void ClearProgressHandler(EventHandler<ProgressEventArgs> @delegate)
        {
            if (@delegate != null)
            {
                foreach (var del in @delegate.GetInvocationList())
                {
                    @delegate -= del as EventHandler<ProgressEventArgs>;
                }
            }
        }
    }
}
