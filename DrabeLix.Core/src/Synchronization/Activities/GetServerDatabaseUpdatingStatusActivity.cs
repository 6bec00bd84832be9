/*
 * Polls the server until its database update has finished. DoRecursiveJob asks State's replication
 * service for the update status. The handler reports success on Completed, and waits and polls
 * again while the update has not started or is in progress. It reports an error on Failed or on a
 * null or unsuccessful reply.
 */
using System;
using System.Threading;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
    public class GetServerDatabaseUpdatingStatusActivity : SyncActivity, ILongRunningActivity, IRecursiveActivity
    {
        /// <summary>
        /// Nothing in this class sets the event, so each WaitOne lasts its whole timeout and acts
        /// as a blocking pause between polls.
        /// </summary>
        private readonly ManualResetEvent resetEvent = new ManualResetEvent(false);
        public override string Title
        {
            get
            {
                return Resources.SessionInQueueTitle;
            }
        }

        public override bool DoRecursiveJob()
        {
            if (base.DoRecursiveJob())
            {
                return true;
            }

            State.ReplicaitonService.GetUpdateServerDatabaseStatus(UpdateServerDatabaseStatusResultHandler);
            return false;
        }

        protected override void OnExecute()
        {
            DoRecursiveJob();
        }

        private void UpdateServerDatabaseStatusResultHandler(UpdateServerDatabaseStatusResult result)
        {
            if (result != null && result.Success)
            {
                var status = result.Status;
                
                // Completed is handled here, before the switch, and the handler returns at once.
                if (status == UpdateServerDatabaseStatus.Completed)
                {
                    InvokeOnExecuted();
                    return;
                }


                switch (status)
                {
                    case UpdateServerDatabaseStatus.Notstarted:
                    case UpdateServerDatabaseStatus.InProgress:
                        // The wait length comes from State.StatusWaitTimeInSeconds; after it, the
                        // next request is sent and its reply lands back in this handler.
                        resetEvent.WaitOne(TimeSpan.FromSeconds(State.StatusWaitTimeInSeconds));
                        DoRecursiveJob();
                        break;
                    case UpdateServerDatabaseStatus.Failed:
                        InvokeOnError(new ExceptionCatchedEventArgs("Replication failed while updating server database"));
                        break;
                    case UpdateServerDatabaseStatus.Completed:
                        InvokeOnExecuted();
                        break;
                }
            }
            else
            {
                // A null reply gets a generic message; an unsuccessful one passes on the server's
                // message.
                string errorMessage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(errorMessage));
            }
        }
    }
}
