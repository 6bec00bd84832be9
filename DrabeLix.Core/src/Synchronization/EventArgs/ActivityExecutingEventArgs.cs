/*
 * Event data naming the sync activity about to run. The constructor sets only the activity, so
 * CurrentActivityIndex stays 0 until a caller assigns it.
 */
using System;
using DrabeLix.Core.Synchronization.Activities;

namespace DrabeLix.Core.Synchronization.EventArgs
{
	public class ActivityExecutingEventArgs : System.EventArgs 
	{
		#region Fields

		#endregion

		#region Constructors

		public ActivityExecutingEventArgs(SyncActivity currentActivity)
		{
			CurrentActivity = currentActivity;
		}

		#endregion

		#region Public properties

		public SyncActivity CurrentActivity { get; set; }

		public int CurrentActivityIndex { get; set; }
		#endregion
	}
}
