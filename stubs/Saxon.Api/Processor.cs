// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System.Xml;

namespace Saxon.Api
{
    /// <summary>
    /// The entry point: makes XPath compilers and document builders.
    /// </summary>
    public class Processor
    {
        public Processor()
        {
        }

        /// <summary>
        /// The resolver for external resources; kept for the processor's users.
        /// </summary>
        public XmlResolver XmlResolver { get; set; }

        public XPathCompiler NewXPathCompiler()
        {
            return new XPathCompiler(this);
        }

        public DocumentBuilder NewDocumentBuilder()
        {
            return new DocumentBuilder(this);
        }
    }
}
