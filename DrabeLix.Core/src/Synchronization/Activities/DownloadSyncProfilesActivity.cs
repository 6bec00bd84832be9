/*
 * Asks the server for the synchronization filter profiles. On a successful reply it stores them in
 * the shared sync state for later activities and reports completion. A null or failed reply
 * becomes an error, which the base class may retry by sending the request again.
 */
using DrabeLix.Client;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
    internal class DownloadSyncProfilesActivity : SyncActivity
    {
        public override string Title
        {
            get { return Resources.DownloadSyncProfilesTitle; }
        }

        protected override void OnExecute()
        {
            // Make request
            AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.GetSynchronizationFilterProfiles(GetSynchronizationFilterProfilesResultHandler);
        }

        private void GetSynchronizationFilterProfilesResultHandler(SynchronizationFilterProfilesResult result)
        {
            if (result != null && result.Success)
            {
                State.SyncProfiles = result.SyncProfiles;
                InvokeOnExecuted();
            }
            else
            {
                // A null result carries no message, so a fixed text is used; otherwise the
                // server's own message is passed on.
                var message = result == null ?
                  "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                  : result.Message;
                InvokeOnError(new ExceptionCatchedEventArgs(message));
            }
        }
    }
}
