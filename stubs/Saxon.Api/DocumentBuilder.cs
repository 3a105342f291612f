// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System.Xml;

namespace Saxon.Api
{
    /// <summary>
    /// Builds document nodes from DOM nodes.
    /// </summary>
    public class DocumentBuilder
    {
        private Processor processor;

        internal DocumentBuilder(Processor processor)
        {
            this.processor = processor;
        }

        /// <summary>
        /// Copies the node into a new document and gives that document's node; the copy is its
        /// child. A whole XmlDocument gives a copy of itself.
        /// </summary>
        public XdmNode Build(XmlNode node)
        {
            XmlDocument doc;
            if (node is XmlDocument source)
            {
                doc = (XmlDocument)source.CloneNode(true);
            }
            else
            {
                doc = new XmlDocument();
                doc.AppendChild(doc.ImportNode(node, true));
            }
            return new XdmNode(doc.CreateNavigator());
        }
    }
}
