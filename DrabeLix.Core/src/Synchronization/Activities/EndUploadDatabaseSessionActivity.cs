/*
 * Ends the replication session that wraps a database upload. OnExecute calls EndReplicationSession
 * on State's replication service, and the handler reports success for a successful reply.
 * Otherwise it reports an error with the server's message, falling back to a generic message when
 * the reply is null.
 */
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
    public class EndUploadDatabaseSessionActivity : SyncActivity
    {
        public override string Title
        {
            get
            {
                return Resources.EndingUploadDatabaseSessionTitle;
            }
        }

        protected override void OnExecute()
        {
            State.ReplicaitonService.EndReplicationSession(ReplicationResultHandler);
        }

        private void ReplicationResultHandler(ReplicationResult result)
        {
            if (result != null && result.Success)
            {
                InvokeOnExecuted();
            }
            else
            {
                string errorMessage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(errorMessage));
            }
        }
    }
}
