/*
 * Sends the selected asset list ids from the shared sync state to the replication service, then
 * turns the asynchronous reply into the activity's executed or error outcome.
 */
using System.Linq;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
	internal class AddSelectedAssetListsActivity : SyncActivity
	{
		public override string Title
		{
			get
			{
				return Resources.AddSelectedAssetListsTitle;
			}
		}

		protected override void OnExecute()
		{
			this.State.ReplicaitonService.AddSelectedAssetLists(
				this.State.SelectedAssetListsIds.ToArray(), 
				this.ReplicationResultHandler);
		}

		private void ReplicationResultHandler(ReplicationResult result)
		{
			if (result != null && result.Success)
			{
				this.InvokeOnExecuted();
			}
			else
			{
				// A null reply gets a fixed fallback text; a failed non-null reply passes on the
				// server's own message, whatever it holds.
				string message = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;

				this.InvokeOnError(new ExceptionCatchedEventArgs(message));
			}
		}
	}
}
