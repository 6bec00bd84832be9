/*
 * Merges an incrementally downloaded database into the local one by running a fixed list of
 * per-table appliers over one connection that has the incremental file attached. This only happens
 * in incremental replication mode; otherwise the activity just reports success. The local database
 * is first restored from its backup, with the backup removed. Then the incremental database is
 * attached and each applier runs in list order, advancing progress by one step. Any exception is
 * logged and reported as one generic error.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Synchronization.EventArgs;

namespace DrabeLix.Core.Synchronization.Activities
{
	public class ApplyIncrementalChangesActivity : SyncActivity, ILongRunningActivity
	{
		#region Constants and Fields

		private static readonly ILog Log = LogManager.GetLogger(typeof(ApplyIncrementalChangesActivity));

		/// <summary>
		/// Each entry takes the connection that has the incremental database attached; entries run
		/// strictly in list order.
		/// </summary>
		private readonly List<System.Action<ISQLiteConnection>> incrementalChangesApplayers;

		#endregion

		#region Constructors

		public ApplyIncrementalChangesActivity()
		{
			// Thirteen appliers, each on a manager created once here, so the progress range
			// becomes 0 to 13.
			incrementalChangesApplayers =
				new List<Action<ISQLiteConnection>>
					{
						new SettingsManager().ApplyIncrementalChanges,
						new BleUuidManager().ApplyIncrementalChanges,
						new UpcEpcAssociationsManager().ApplyIncrementalChanges,
						new UsersManager().ApplyIncrementalChanges,
						new LocationsManager().ApplyIncrementalChanges,
						new AssetsManager().ApplyIncrementalChanges,
						new AssetTagsManager().ApplyIncrementalChanges,
						new EmployeesManager().ApplyIncrementalChanges,
						new AssetListFieldsManager().ApplyIncrementalChanges,
						new LocationListFieldsManager().ApplyIncrementalChanges,
						new AssetsClassManager().ApplyIncrementalChanges,
						new AssetsAttributeManager().ApplyIncrementalChanges,
						new LocationTagsManager().ApplyIncrementalChanges
					};
		}

		#endregion

		#region Public Properties

		public override string Title
		{
			get
			{
				return Resources.ApplyingIncrementalChangesTitle;
			}
		}

		#endregion

		#region Methods

		protected override void OnExecute()
		{ 
			try
			{
				if (State.IncrementalSyncReplicationMode)
				{
					// One progress unit per applier, matching the single IncreaseProgress(1) after
					// each invoke.
					SetProgressRange(0, incrementalChangesApplayers.Count);
					// RestoreDatabaseActivity makes this same call only outside incremental mode,
					// so exactly one of the two activities restores the backup.
					State.ReplicaitonService.RestoreDatabase(removeDbBackup: true);

					using (var connection = State.ReplicaitonService.AttachDatabaseWithIncrementalChanges())
					{
						try
						{
							for (byte i = 0; i < incrementalChangesApplayers.Count; i++)
							{
								// A null entry is skipped but still counts as a progress step.
								incrementalChangesApplayers[i]?.Invoke(obj: connection);

								IncreaseProgress(1);
							}
						}
						finally
						{
							// Sits in a finally block so the detach runs even when an applier
							// throws, before the outer catch reports the error.
							State.ReplicaitonService.DeattachDatabaseWithIncrementalChanges(connection);
						}
					}
				}

				InvokeOnExecuted();
			}
			catch (Exception ex)
			{
				Log.Error("Unable to apply incremental changes.", ex);

				InvokeOnError(new ExceptionCatchedEventArgs("Unable to apply incremental changes."));
			}
		}
		#endregion
	}
}
