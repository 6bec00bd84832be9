/*
 * Runs SyncActivity objects one after another by chaining them through their OnExecuted events,
 * and funnels each activity's events into its own. AddActivity links the previously added activity
 * to the new one, so run order equals insertion order and no loop drives execution. Execute resets
 * the cursor and starts the first activity. Each finished activity advances the cursor and starts
 * the next one, or raises Canceled if Stop was called. Completed fires when the last added
 * activity reports done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Core.Synchronization.Activities;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization
{
    public class SequentialWorkflow
    {
        private readonly List<SyncActivity> activities = new List<SyncActivity>();

        /// <summary>
        /// Cursor into activities: -1 before the first MoveNext and capped at Count. While
        /// activities are being added, it tracks the most recently added one.
        /// </summary>
        private int currentActivityIndex;

        /// <summary>
        /// The activity whose OnExecuted means the whole run is done; null after Collect.
        /// </summary>
        private SyncActivity lastActivity;

        /// <summary>
        /// Set by Stop and checked between activities; nothing in this class clears it.
        /// </summary>
        private bool caneled;

        public SequentialWorkflow()
        {
            Reset();
        }

        public event EventHandler<ActivityExecutingEventArgs> ActivityExecuting;
        public event EventHandler<ActivityExecutedEventArgs> ActivityExecuted;
        public event EventHandler<ExceptionCatchedEventArgs> ExceptionCatched;
        public event EventHandler<WarningEventArgs> WarningCatched;

        public event EventHandler<ProcessStartEventArgs> Started;
        public event EventHandler<ActivityExecutedEventArgs> Completed;
        public event EventHandler<ActivityExecutedEventArgs> Canceled;
        public event EventHandler<ProgressRangeEventArgs> SetProgressRange;
        public event EventHandler<ProgressEventArgs> OnProgress;

        public SyncActivity Current
        {
            get
            {
                // Returns null whenever the cursor is -1 or has reached Count. For example, with 3
                // activities, indexes 0 to 2 return an activity and 3 returns null.
                if (0 <= this.currentActivityIndex && this.currentActivityIndex < this.activities.Count)
                {
                    return this.activities[this.currentActivityIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// Started is raised before the cursor is reset. Expects at least one activity: with an
        /// empty list, MoveNext leaves the cursor at 0, equal to Count, so Current is null.
        /// </summary>
        public void Execute()
        {
            InvokeStarted(this, new ProcessStartEventArgs(){TotalActivities = this.activities.Count});
            
            Reset();
            MoveNext();
            ExecuteCurrentActivity();
        }
        
        public void Stop()
        {
            this.caneled = true;

            foreach (var activity in activities)
            {
                activity.Canceled = true;
            }
        }

        public void AddActivity(SyncActivity activity)
        {
            lastActivity = activity;

            // Current is the previously added activity here, because each AddActivity ends with
            // MoveNext. For example, adding A, B and C attaches a handler to A's OnExecuted that
            // starts B, and one to B's that starts C. C gets none and instead marks completion.
            SyncActivity current = this.Current;
            if (current != null)
            {
                // Attached after A's own InvokeActivityExecuted forwarder, so subscribers see
                // ActivityExecuted for A before B starts.
                current.OnExecuted += (s, e) =>
                {
                    // The cursor advances before the next activity starts, so Current already
                    // points at that activity while it runs.
                    MoveNext();

                    if (caneled)
                    {
                        InvokeCanceled(s, e);
                    }
                    else
                    {
                        activity.Execute();
                    }
                };
            }
            this.activities.Add(activity);

            activity.OnExecuting += this.InvokeActivityExecuting;
            activity.OnExecuted += this.InvokeActivityExecuted;
            activity.OnError += this.InvokeExceptionCatched;
            activity.OnWarning += this.InvokeWarningCatched;
            activity.OnSetProgressRange += this.InvokeSetProgressRange;
            activity.OnProgress += this.InvokeProgress;

            MoveNext();
        }

        private void Reset()
        {
            this.currentActivityIndex = -1;
        }

        /// <summary>
        /// Increments only while below Count and reports whether the cursor now points at an
        /// activity. With 2 activities: -1 to 0 returns true, 0 to 1 returns true, 1 to 2 returns
        /// false, and 2 stays 2.
        /// </summary>
        private bool MoveNext()
        {
            if (this.currentActivityIndex < this.activities.Count)
            {
                this.currentActivityIndex++;
            }

            return this.currentActivityIndex < this.activities.Count;
        }

        private void ExecuteCurrentActivity()
        {
            this.Current.Execute();
        }

        private void InvokeActivityExecuting(object sender, ActivityExecutingEventArgs e)
        {
            if (this.ActivityExecuting != null)
            {
                // CurrentActivityIndex is filled only when someone listens; IndexOf gives -1 for
                // an activity that is not in the list.
                e.CurrentActivityIndex = activities.IndexOf(e.CurrentActivity);
                this.ActivityExecuting(sender, e);
            }
        }

        private void InvokeActivityExecuted(object sender, ActivityExecutedEventArgs e)
        {
            if(this.ActivityExecuted != null)
            {
                this.ActivityExecuted(sender, e);
            }

            // A reference comparison with the last added activity decides completion, made after
            // the per-activity event has been raised.
            if (sender == lastActivity)
            {
                InvokeCompleted(sender, e);
            }
        }

        private void InvokeExceptionCatched(object sender, ExceptionCatchedEventArgs e)
        {
            if (this.ExceptionCatched != null)
            {
                // Errors are re-raised with the workflow as sender, not the activity.
                this.ExceptionCatched(this, e);
            }
        }

        private void InvokeWarningCatched(object sender, WarningEventArgs e)
        {
            if (this.WarningCatched != null)
            {
                this.WarningCatched(sender, e);
            }
        }

        private void InvokeSetProgressRange(object sender, ProgressRangeEventArgs e)
        {
            if (this.SetProgressRange != null)
            {
                this.SetProgressRange(sender, e);
            }
        }

        private void InvokeProgress(object sender, ProgressEventArgs e)
        {
            if (this.OnProgress != null)
            {
                this.OnProgress(sender, e);
            }
        }

        public void InvokeStarted(object sender, ProcessStartEventArgs e)
        {
            if (this.Started != null)
            {
                this.Started(sender, e);
            }
        }

        public void InvokeCompleted(object sender, ActivityExecutedEventArgs e)
        {
            if (this.Completed != null)
            {
                this.Completed(this, e);
            }
        }

        public void InvokeCanceled(object sender, ActivityExecutedEventArgs e)
        {
            if (this.Canceled != null)
            {
                this.Canceled(sender, e);
            }
        }

        /// <summary>
        /// Detaches the forwarders from every activity, then empties the list and resets the cursor
        /// so that Current returns null.
        /// </summary>
        public void Collect()
        {
            foreach (var activity in this.activities)
            {
                activity.OnExecuting -= this.InvokeActivityExecuting;
                activity.OnExecuted -= this.InvokeActivityExecuted;
                activity.OnError -= this.InvokeExceptionCatched;
                activity.OnWarning -= this.InvokeWarningCatched;
                activity.OnSetProgressRange -= this.InvokeSetProgressRange;
                activity.OnProgress -= this.InvokeProgress;
            }

            this.activities.Clear();
            lastActivity = null;
            Reset();
        }
    }
}
