/*
 * Asks the server to update its database for this device and polls until the server reports an end
 * state. Each call sends the device id and info. An InProgress reply blocks the callback thread
 * for the server's suggested wait, then DoRecursiveJob sends the request again, so cancellation is
 * checked before every poll. Success or partial success completes the activity, and a failed
 * primary init raises an error.
 */
using System;
using System.Threading;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.Synchronization.Activities;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
    public class UpdateServerDatabaseActivity : SyncActivity, ILongRunningActivity, IRecursiveActivity
    {
        /// <summary>
        /// Nothing in this class sets the event, so WaitOne always waits out its full timeout and
        /// acts as a delay.
        /// </summary>
        private readonly ManualResetEvent resetEvent = new ManualResetEvent(false);
        public override string Title
        {
            get { return Resources.UpdateServerDatabaseTitle; }
        }

        public override bool DoRecursiveJob()
        {
            if(base.DoRecursiveJob())
            {
                return true;
            }
            this.State.ReplicaitonService.UpdateServerDatabase(GetDeviceId(), GetDeviceInfo(), UpdateServerDatabaseResultHangler);
            return false;
        }

        protected override void OnExecute()
        {
            this.DoRecursiveJob();
        }

        private void UpdateServerDatabaseResultHangler(UpdateServerDatabaseResult result)
        {
            if (result != null)
            {
                // Saved to the shared state before the status is examined, so code reading State
                // sees it whatever the outcome.
                State.StatusWaitTimeInSeconds = result.StatusWaitTimeInSeconds;
                switch (result.UpdateServerDatabaseStatus)
                {
                    case UpdateServerDatabaseStatus.InProgress:
                        resetEvent.WaitOne(TimeSpan.FromSeconds(result.WaitTimeInSeconds));
                        DoRecursiveJob();
                        return;
                    case UpdateServerDatabaseStatus.PrimaryInitFailed:
                        InvokeOnError(new ExceptionCatchedEventArgs("Replication failed. Unable to create database."));
                        return;
                    case UpdateServerDatabaseStatus.PartiallySuccessful:
                    case UpdateServerDatabaseStatus.Successful:
                        InvokeOnExecuted();
                        return;
                    default:
                        return;
                }
            }
            else
            {
                this.InvokeOnError(new ExceptionCatchedEventArgs("The server returned an unexpected error. Please try again. If the problem persists please contact support."));
            }
        }
    }
}
