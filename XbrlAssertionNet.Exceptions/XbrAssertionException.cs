/*
 * Exception that carries a message, an inner cause, or both.
 */
using System;

namespace XbrlAssertionNet.Exceptions
{
    public class XbrAssertionException : Exception
    {
        /// <summary>
        /// Copies the cause's message; a null cause throws NullReferenceException.
        /// </summary>
        public XbrAssertionException(Exception cause) : base(cause.Message, cause)
        {

        }

        public XbrAssertionException(string message, Exception cause) : base(message, cause)
        {

        }

        public XbrAssertionException(string message) : base(message) { }
    }
}
