/*
 * Immutable event data carrying a row count supplied at construction, with no range check.
 */
using System;

namespace DrabeLix.Core.Synchronization.EventArgs
{
	public class SyncEventArgs : System.EventArgs 
	{
		readonly int rowsCount;
		public SyncEventArgs(int count )
		{
			this.rowsCount = count;
		}
		public int RowsCount
		{
			get { return this.rowsCount; }
		}
	}
}
