/*
 * Restores the local database from its backup and removes the backup, but only outside incremental
 * replication mode; in that mode ApplyIncrementalChangesActivity restores it itself. Success is
 * reported in both modes, and any exception is logged and reported as one generic error.
 */
using System;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
	public class RestoreDatabaseActivity : SyncActivity, ILongRunningActivity
	{
		#region Constants and Fields

		private static readonly ILog Log = LogManager.GetLogger(typeof(RestoreDatabaseActivity));

		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		public override string Title
		{
			get
			{
				return Resources.RestoreDatabase;
			}
		}

		#endregion

		#region Methods

		protected override void OnExecute()
		{
			try
			{
				if (State.IncrementalSyncReplicationMode == false)
				{
					State.ReplicaitonService.RestoreDatabase(removeDbBackup: true);
				}

				InvokeOnExecuted();
			}
			catch (Exception ex)
			{
				Log.Error("Unable to restore database from backup.", ex);

				InvokeOnError(new ExceptionCatchedEventArgs("Unable to restore database from backup."));
			}
		}
		#endregion
	}
}
