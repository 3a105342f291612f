// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System.Collections.Generic;
using System.Xml.XPath;

namespace Saxon.Api
{
    /// <summary>
    /// One item: a node or an atomic value. As a value it is the sequence of itself.
    /// </summary>
    public abstract class XdmItem : XdmValue
    {
        internal override IList<XdmItem> Items => new XdmItem[] { this };

        /// <summary>
        /// The item as the XPath2 engine holds it in a sequence or as the context item.
        /// </summary>
        internal abstract XPathItem ToXPathItem();
    }
}
