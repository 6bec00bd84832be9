/*
 * Event data holding a total activity count, set by property since no constructor takes it.
 */
using System;

namespace DrabeLix.Core.Synchronization.EventArgs
{
	public class ProcessStartEventArgs : System.EventArgs 
	{
		#region Fields

		#endregion

		#region Constructors

		#endregion

		#region Public properties

		public int TotalActivities { get; set; }
		#endregion
	}
}
