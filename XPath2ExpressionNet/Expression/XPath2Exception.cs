using System;

namespace XPath2ExpressionNet.Expression
{
    /// <summary>
    /// Raised when an expression cannot be evaluated or its result cannot be read; carries the
    /// processor's message and error.
    /// </summary>
    public class XPath2Exception : Exception
    {
        public XPath2Exception(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
