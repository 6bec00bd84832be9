/*
 * Polls the server until the database snapshot for this device has been built. DoRecursiveJob
 * sends a status request with the device id. While the snapshot is queued or processing, the
 * handler waits and polls again; it ends the activity on failure, on a missing country schema or
 * on completion. Every successful reply also updates State.IncrementalSyncReplicationMode.
 */
using System;
using System.Threading;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
    public class GetDatabaseCreationStatusActivity : SyncActivity, ILongRunningActivity, IRecursiveActivity
    {
        /// <summary>
        /// Nothing in this class sets the event, so WaitOne always runs for its full timeout and
        /// acts as a pause between polls that blocks the thread running the callback.
        /// </summary>
        private readonly ManualResetEvent resetEvent = new ManualResetEvent(false);

        public override string Title
        {
            get
            {
                return Resources.CreatingDatabaseTitle;
            }
        }

        public override bool DoRecursiveJob()
        {
            if (base.DoRecursiveJob())
            {
                return true;
            }

            State.ReplicaitonService.GetCreateDatabaseStatus(GetDeviceId(), CreateDatabaseStatusResultHandler);
            return false;
        }

        protected override void OnExecute()
        {
            DoRecursiveJob();
        }

        private void CreateDatabaseStatusResultHandler(CreateDatabaseStatusResult result)
        {
            if (result != null && result.Success)
            {
                SnapshotStatus status = result.Status;
                // A null flag from the server counts as false.
                State.IncrementalSyncReplicationMode = result.IncrementalSyncReplicationMode != null && result.IncrementalSyncReplicationMode.Value;
                switch (status)
                {
                    case SnapshotStatus.Queued:
                    case SnapshotStatus.Processing:
                        // Example: with StatusWaitTimeInSeconds at 5, a snapshot that stays queued
                        // is polled about every 5 seconds plus the request's round trip.
                        resetEvent.WaitOne(TimeSpan.FromSeconds(State.StatusWaitTimeInSeconds));
                        DoRecursiveJob();
                        break;
                    case SnapshotStatus.Failed:
                        InvokeOnError(new ExceptionCatchedEventArgs("Replication failed while creating database"));
                        break;
                    case SnapshotStatus.NoSchemaForCountryCode:
                        // A missing schema for the country code is reported with the asset-limit
                        // message.
                        InvokeOnError(new ExceptionCatchedEventArgs(Resources.AssetLimitExceeded));
                        break;
                    case SnapshotStatus.Completed:
                        InvokeOnExecuted();
                        break;
                }
            }
            else
            {
                string errorMessage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                // A failed reply switches incremental mode off, so a value from an earlier reply
                // does not carry over.
                State.IncrementalSyncReplicationMode = false;
                InvokeOnError(new ExceptionCatchedEventArgs(errorMessage));
            }
        }
    }
}
