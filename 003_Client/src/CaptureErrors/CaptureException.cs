/*
 * Exception type that carries a capture failure message, optionally wrapping the lower-level
 * exception that caused it.
 */
namespace CaptureErrors
{
    using System;

    internal class CaptureException : Exception
    {
        public CaptureException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CaptureException(string message) : base(message)
        {
        }
    }
}
