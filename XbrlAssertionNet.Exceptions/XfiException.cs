/*
 * Exception that carries a message and, optionally, the inner exception that caused it.
 */
using System;

namespace XbrlAssertionNet.Exceptions
{
    public class XfiException : Exception
    {
        public XfiException(string message) : base(message) { }
        public XfiException(string message, Exception innerException) : base(message, innerException) { }
    }
}
