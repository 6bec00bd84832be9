/*
 * Closes the replication session once a fresh download is done. OnExecute asks the replication
 * service held in State to end the session. The handler reports success only for a non-null reply
 * with Success set. Otherwise it reports an error carrying the server's message, or a generic
 * message when no reply object came back.
 */
namespace DrabeLix.Core.Synchronization.Activities
{
    using DrabeLix.Common.Entities.Synchronization.Data;
    using DrabeLix.Core.Synchronization.EventArgs;

    /// <summary>
    ///     The end fresh download session activity.
    /// </summary>
    public class EndFreshDownloadSessionActivity : SyncActivity
    {
        /// <summary>
        ///     Gets the title.
        /// </summary>
        /// <value>
        ///     The title.
        /// </value>
        public override string Title
        {
            get
            {
                return Resources.EndingSessionTitle;
            }
        }

        /// <summary>
        ///     Called when this instance is executed.
        /// </summary>
        protected override void OnExecute()
        {
            // No local state changes here; the outcome depends only on the server's reply.
            this.State.ReplicaitonService.EndReplicationSession(ReplicationResultHandler);
        }

        private void ReplicationResultHandler(ReplicationResult result)
        {
            if (result != null && result.Success)
            {
                this.InvokeOnExecuted();
            }
            else
            {
                var error = result == null
                                ? "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                                : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(error));
            }
        }
    }
}
