/*
 * Asks the server to reset the locations selected for this device. OnExecute builds a request
 * carrying the device id and sends it through the replication manager. The handler reports success
 * for a successful reply; otherwise it reports an error with the server's message, or a generic
 * one when the reply is null.
 */
using DrabeLix.Client;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
    internal class ResetSelectedLocationsActivity : SyncActivity
    {
        public override string Title
        {
            get
            {
                return Resources.ResetSelectedLocations;
            }
        }

        protected override void OnExecute()
        {
            // Only the device id is filled in, and it tells the server whose selection to reset.
            var request = new RessetSelectedLocationsRequest
            {
                DeviceId = this.GetDeviceId()
            };

            AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.ResetSelectedLocations(request, ReplicationResultHandler);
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
