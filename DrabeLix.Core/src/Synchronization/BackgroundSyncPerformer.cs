/*
 * Runs a periodic background synchronization while it is switched on and a sync connection is
 * available. The periodic action invokes PeriodicActionCallback, which runs one sync pass, or
 * pauses the timer if the connection probe reports no connection; the probe's ConnectionAppeared
 * event restarts the timer only if Active is still set. Each pass builds a fresh shared state and
 * a sequential workflow of sync activities. Workflow events then detach the handlers, release the
 * workflow, and raise BackgroundSyncCompleted on success.
 */
using System;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Synchronization.Activities;
using DrabeLix.Core.Synchronization.EventArgs;
using DrabeLix.Core.Synchronization.Threading;
using DrabeLix.Core.Utils;

namespace DrabeLix.Core.Synchronization
{
	public class BackgroundSyncPerformer
	{
		private static readonly DrabeLix.Common.Log.ILog Log = LogManager.GetLogger(typeof(BackgroundSyncPerformer));
		/// <summary>
		/// Single shared instance; the private constructor subscribes it to the connection probe
		/// once for the life of the process.
		/// </summary>
		public static readonly BackgroundSyncPerformer Instance = new BackgroundSyncPerformer();

		#region Fields
		private readonly PeriodicAction periodicAction;
		/// <summary>
		/// Requested on/off state; read and written under syncLockObj.
		/// </summary>
		private bool active;
		#endregion

		#region Properties

		/// <summary>
		/// Invoked after a workflow reports completion, on whatever thread raised the Completed
		/// event.
		/// </summary>
		public System.Action BackgroundSyncCompleted { get; set; }

		#endregion

		private readonly object syncLockObj = new object();

		private BackgroundSyncPerformer()
		{
			this.periodicAction = new PeriodicAction(this.PeriodicActionCallback);
			SyncConnectionProbe.Instance.ConnectionAppeared += this.Probe_ConnectionAppeared;
			SyncConnectionProbe.Instance.ConnectionDisappeared += this.Probe_ConnectionDisappeared;
		}

		#region Properties
		public bool Active
		{
			get
			{
				lock (this.syncLockObj)
				{
					return this.active;
				}
			}
			set
			{
				lock (this.syncLockObj)
				{
					// Acting only on a real change keeps the background job start and stop calls
					// paired.
					if (this.active != value)
					{
						this.active = value;
						if (value)
						{
							BackgroundJobImitator.Instance.StartBackgroundJob();
						}
						else
						{
							BackgroundJobImitator.Instance.StopBackgroundJob();
						}

						// The timer follows the requested state here, but PeriodicActionCallback
						// may later pause it while this field stays true.
						this.periodicAction.Active = this.active;
					}
				}
			}
		}

		public TimeSpan Period
		{
			get { return this.periodicAction.Period; }
			set { this.periodicAction.Period = value; }
		}

		#endregion

		#region Private Methods
		private void OnExecute()
		{
			try
			{
				Log.Debug("!!!Background Sync Started");
				Synchronize();
				Log.Debug("!!!Background Sync Completed");
			}
			catch (System.Exception ex)
			{
				Log.Error(string.Format("{0} : {1}", "Background Sync Exception", ex.Message), ex);
			}
		}

		private void PeriodicActionCallback()
		{
			if (SyncConnectionProbe.Instance.Available)
			{
				this.OnExecute();
			}
			else
			{
				// Only the timer is paused; Active stays true, so Probe_ConnectionAppeared can
				// resume it.
				this.periodicAction.Active = false;
			}
		}

		private void Probe_ConnectionAppeared(object sender, System.EventArgs e)
		{
			this.periodicAction.Active = this.Active;
		}

		private void Probe_ConnectionDisappeared(object sender, System.EventArgs e)
		{
		}

		private void Synchronize()
		{
			SyncFlowBuilder backgroundSyncFlow = new SyncFlowBuilder();
			// A single state object is shared by every activity in this pass, so values written by
			// one activity are visible to the next.
			SyncSharedState state = new SyncSharedState();
			InitState(state);

			SequentialWorkflow workflow = new SequentialWorkflow();
			var syncActivities = backgroundSyncFlow.GetBackgroundSyncActivities(state);
			foreach (var syncActivity in syncActivities)
			{
				syncActivity.State = state;
				workflow.AddActivity(syncActivity);
			}
			// Handlers are detached again in Cleanup, so repeated passes don't pile up
			// subscriptions on old workflows.
			workflow.ExceptionCatched += this.Workflow_ExceptionCatched;
			workflow.Completed += this.Workflow_Completed;

			try
			{
				Log.Debug("Background Synchronization is Started.");
				workflow.Execute();
				Log.Debug("Background Synchronization is Finished.");
			}
			catch (Exception)
			{
				// If Execute throws, the activity that was running is cancelled first, then the
				// workflow is cleaned up; the exception is not rethrown.
				this.RollbackCurrentActivity(workflow);
				this.Cleanup(workflow);
			}
		}

		private void InitState(SyncSharedState state)
		{
			LocationsManager locationsManager = new LocationsManager();
			state.AddedLocations = new System.Collections.Generic.List<int>();
			state.RemovedLocations = new System.Collections.Generic.List<int>();
			state.TotalLocationsCountOnClient = locationsManager.GetCount();
			var locationIDs = new System.Collections.Generic.List<int>(locationsManager.GetIDs(visible: true));
			// PersistedLocations and ActiveLocations refer to the same list instance, so a change
			// through one is seen through the other.
			state.PersistedLocations = locationIDs;
			state.ActiveLocations = locationIDs;
		}

		private void Workflow_ExceptionCatched(object sender, ExceptionCatchedEventArgs eventArgs)
		{
			this.Cleanup(sender as SequentialWorkflow);
			Log.Error("Background Synchronization error: " + eventArgs.Message);
		}

		private void Workflow_Completed(object sender, ActivityExecutedEventArgs e)
		{
			this.Cleanup(sender as SequentialWorkflow);
			if (this.BackgroundSyncCompleted != null)
			{
				this.BackgroundSyncCompleted();
			}
		}

		/// <summary>
		/// Null-tolerant because the event handlers pass sender through an 'as' cast.
		/// </summary>
		private void Cleanup(SequentialWorkflow sequentialWorkFlow)
		{
			if (sequentialWorkFlow != null)
			{
				sequentialWorkFlow.ExceptionCatched -= this.Workflow_ExceptionCatched;
				sequentialWorkFlow.Completed -= this.Workflow_Completed;
				sequentialWorkFlow.Collect();
			}
		}

		private void RollbackCurrentActivity(SequentialWorkflow workflow)
		{
			SyncActivity current = workflow != null ? workflow.Current : null;
			if (current != null)
			{
				current.OnCancel();
			}
		}

		#endregion
	}
}
