/*
 * Immutable event data carrying one error message text, fixed at construction.
 */
namespace DrabeLix.Core.Synchronization.EventArgs
{
	public class ExceptionCatchedEventArgs : System.EventArgs
	{
		readonly string message;
		public ExceptionCatchedEventArgs(string errorMessage)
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
