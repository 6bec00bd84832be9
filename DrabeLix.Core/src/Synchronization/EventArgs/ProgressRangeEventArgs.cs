/*
 * Event data holding the start and end of a progress range. Neither value is checked, so End may
 * lie below Begin.
 */
using System;

namespace DrabeLix.Core.Synchronization.EventArgs
{
	public class ProgressRangeEventArgs : System.EventArgs 
	{
		#region Fields

		#endregion

		#region Constructors

		public ProgressRangeEventArgs(int begin, int end)
		{
			Begin = begin;

			End = end;
		}

		#endregion

		#region Public properties

		public int Begin { get; set; }

		public int End { get; set; }
		#endregion
	}
}
