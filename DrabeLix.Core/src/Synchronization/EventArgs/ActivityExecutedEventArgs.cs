/*
 * Event data naming the sync activity that has just finished; the activity is set at construction
 * and can later be replaced through the settable property.
 */
using System;
using DrabeLix.Core.Synchronization.Activities;

namespace DrabeLix.Core.Synchronization.EventArgs
{
	public class ActivityExecutedEventArgs : System.EventArgs 
	{
		#region Fields

		#endregion

		#region Constructors

		public ActivityExecutedEventArgs(SyncActivity currentActivity)
		{
			CurrentActivity = currentActivity;
		}

		#endregion

		#region Public properties

		public SyncActivity CurrentActivity { get; set; }
		#endregion
	}
}
