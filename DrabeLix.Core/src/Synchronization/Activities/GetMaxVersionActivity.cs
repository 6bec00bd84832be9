/*
 * Asks the server's replication manager for the current maximum data version and stores it in
 * MaxVersion before reporting success; a null or unsuccessful reply ends with an error instead and
 * leaves MaxVersion unchanged.
 */
using DrabeLix.Client;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
    internal class GetMaxVersionActivity : SyncActivity
    {
        public override string Title
        {
            get
            {
                return Resources.LoadingMaxVersionTitle;
            }
        }

        protected override void OnExecute()
        {
            AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.GetMaxVersion(MaxVersionResultHandler);
        }

        private void MaxVersionResultHandler(MaxVersionResult result)
        {
            if (result != null && result.Success)
            {
                // This is set before InvokeOnExecuted, so the value is in place when completion is
                // signalled.
                MaxVersion = result.MaxVersion;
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
