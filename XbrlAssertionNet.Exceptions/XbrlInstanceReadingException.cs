/*
 * Exception whose only constructor requires both a message and the underlying cause.
 */
using System;
using System.Xml.XPath;

namespace XbrlAssertionNet.Exceptions
{
    public class XbrlInstanceReadingException : Exception
    {
        public XbrlInstanceReadingException(string message, Exception cause) : base(message, cause)
        {

        }
    }
}
