/*
 * Exception types for reader failures; ReaderConnectionException derives from ReaderException, so
 * a catch of ReaderException also catches connection failures.
 */
using System;

namespace CytaNo.Components.Beacon
{
    public class ReaderException : Exception
    {
        /// <summary>
        /// Each type offers the three usual constructors: none, a message, and a message with an
        /// inner exception.
        /// </summary>
        public ReaderException() { }

        public ReaderException(string message) : base(message) { }

        public ReaderException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ReaderConnectionException : ReaderException
    {
        public ReaderConnectionException() { }

        public ReaderConnectionException(string message) : base(message) { }

        public ReaderConnectionException(string message, Exception innerException) : base(message, innerException) { }
    }
}
