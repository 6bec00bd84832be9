/*
 * Declares an exception type with a parameterless constructor and one that passes a message to
 * Exception.
 */
using System;

namespace DrabeLix.Common.Exceptions
{
	public class ConfigurationValidationException : Exception
	{
		public ConfigurationValidationException() { }

		public ConfigurationValidationException(string message) : base(message) { }
	}
}
