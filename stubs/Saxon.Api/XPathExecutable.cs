// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System.Collections.Generic;
using System.Xml;
using Wmhelp.XPath2;

namespace Saxon.Api
{
    /// <summary>
    /// A compiled expression; each Load gives a selector with its own context item and variables.
    /// </summary>
    public class XPathExecutable
    {
        private readonly XPath2Expression expression;

        private readonly ISet<XmlQualifiedName> declaredVariables;

        private readonly ISet<XmlQualifiedName> referencedVariables;

        internal XPathExecutable(XPath2Expression expression, ISet<XmlQualifiedName> declaredVariables, ISet<XmlQualifiedName> referencedVariables)
        {
            this.expression = expression;
            this.declaredVariables = declaredVariables;
            this.referencedVariables = referencedVariables;
        }

        public XPathSelector Load()
        {
            return new XPathSelector(expression, declaredVariables, referencedVariables);
        }
    }
}
