/*
 * Event data carrying one integer progress value, given at construction and still settable
 * afterwards, with no range check.
 */
using System;

namespace DrabeLix.Core.Synchronization.EventArgs
{
	public class ProgressEventArgs : System.EventArgs 
	{
		#region Fields

		#endregion

		#region Constructors

		public ProgressEventArgs(int progress)
		{
			Progress = progress;
		}

		#endregion

		#region Public properties

		public int Progress { get; set; }
		#endregion
	}
}
