using Saxon.Api;
using System.Xml;
using XPath2ExpressionNet.Utilities;

namespace XPath2ExpressionNet
{
	/// <summary>
	/// Wraps either a DOM node or an XdmItem. A DOM node is converted on the first GetXdmItem call
	/// and the item is kept for later calls.
	/// </summary>
	public class XPath2ExpressionContext : IExpressionContext, IGetXdmItem
    {
        private XdmItem xdmItem = null;
        private Processor processor;
        private XmlNode context;
        public XPath2ExpressionContext(Processor processor, XmlNode context)
        {
            this.processor = processor;
            this.context = context;
        }

        public XPath2ExpressionContext(Processor processor, XdmItem xdmItem)
        {
            this.processor = processor;
            this.xdmItem = xdmItem;
        }

        public XdmItem GetXdmItem()
        {
            if (xdmItem == null)
            {
                // The node is built into a Saxon document, and the first child of that document
                // becomes the context item; for a whole document that is its document element.
                var enumerator = processor.NewDocumentBuilder().Build(context is XmlDocument document ? document.DocumentElement : context).EnumerateAxis(XdmAxis.Child);
                xdmItem = Utils.GetFirst<XdmNode>(enumerator);
            }
			return xdmItem;
        }
    }
}
