/*
 * Declares an exception type whose three standard constructors forward their arguments unchanged
 * to Exception.
 */
using System;

namespace DrabeLix.Common.Exceptions
{
	public class DeleteFailedException : Exception
	{
		public DeleteFailedException()
		{ }

		public DeleteFailedException(string message)
			: base(message)
		{ }

		public DeleteFailedException(string message, Exception innerException)
			: base(message, innerException)
		{ }
	}
}
