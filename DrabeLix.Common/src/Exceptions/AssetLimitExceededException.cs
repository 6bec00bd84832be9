/*
 * Declares an exception type whose three constructors pass their arguments unchanged to Exception.
 */
using System;

namespace DrabeLix.Common.Exceptions
{
	public class AssetLimitExceededException : Exception
	{
		public AssetLimitExceededException()
		{ }

		public AssetLimitExceededException(string message)
			: base(message)
		{ }

		public AssetLimitExceededException(string message, Exception innerException)
			: base(message, innerException)
		{ }

	}
}
