// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace Saxon.Api
{
    /// <summary>
    /// A node, held as the navigator the XPath2 engine walks.
    /// </summary>
    public class XdmNode : XdmItem
    {
        private readonly XPathNavigator navigator;

        internal XdmNode(XPathNavigator navigator)
        {
            this.navigator = navigator;
        }

        public XmlNodeType NodeKind
        {
            get
            {
                switch (navigator.NodeType)
                {
                    case XPathNodeType.Root:
                        return XmlNodeType.Document;
                    case XPathNodeType.Element:
                        return XmlNodeType.Element;
                    case XPathNodeType.Attribute:
                    case XPathNodeType.Namespace:
                        return XmlNodeType.Attribute;
                    case XPathNodeType.ProcessingInstruction:
                        return XmlNodeType.ProcessingInstruction;
                    case XPathNodeType.Comment:
                        return XmlNodeType.Comment;
                    default:
                        return XmlNodeType.Text;
                }
            }
        }

        /// <summary>
        /// The node's string value: for an element or document all its descendant text.
        /// </summary>
        public string StringValue => navigator.Value;

        public string GetStringValue()
        {
            return navigator.Value;
        }

        /// <summary>
        /// The nodes on the axis, in document order.
        /// </summary>
        public IEnumerator<XdmNode> EnumerateAxis(XdmAxis axis)
        {
            XPathNavigator child = navigator.Clone();
            if (child.MoveToFirstChild())
            {
                do
                {
                    yield return new XdmNode(child.Clone());
                }
                while (child.MoveToNext());
            }
        }

        /// <summary>
        /// The node as XML markup.
        /// </summary>
        public override string ToString()
        {
            return navigator.OuterXml;
        }

        internal override XPathItem ToXPathItem()
        {
            return navigator.Clone();
        }

        internal override object ToXPath2()
        {
            return navigator.Clone();
        }
    }
}
