/*
 * Uploads the handheld settings held in State to the server. OnExecute wraps them in a
 * HandheldSettingsRequest and calls AddOrUpdateHandheldSettings on the replication manager. The
 * handler reports success when the reply is present and successful. Otherwise it reports an error
 * with the server's message, or a generic one when no reply came back.
 */
using DrabeLix.Client;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
    public class SaveSynchronizationSettingsActivity : SyncActivity
    {
        public override string Title
        {
            get
            {
                return Resources.SaveSynchronizationSettings;
            }
        }

        /// <summary>
        /// Called when this instance is executed.
        /// </summary>
        protected override void OnExecute()
        {
            var request = new HandheldSettingsRequest();
            // Whatever State.HandheldSettings holds when the activity runs is what gets sent.
            request.Settings = State.HandheldSettings;
            AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.AddOrUpdateHandheldSettings(request, AddOrUpdateHandheldSettingsResultHandler);
        }

        private void AddOrUpdateHandheldSettingsResultHandler(ReplicationResult result)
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
