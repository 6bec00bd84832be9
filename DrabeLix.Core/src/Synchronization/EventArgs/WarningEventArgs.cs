/*
 * Immutable event data carrying a warning message text, fixed at construction and read back
 * unchanged.
 */
namespace DrabeLix.Core.Synchronization.EventArgs
{
	public class WarningEventArgs : System.EventArgs
	{
		readonly string message;
		public WarningEventArgs(string errorMessage)
		{
			this.message = errorMessage;
		}

		public string Message
		{
			get
			{ return this.message; }
		}
	}
}
