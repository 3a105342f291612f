// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Wmhelp.XPath2;

namespace Saxon.Api
{
    /// <summary>
    /// A sequence of items.
    /// </summary>
    public class XdmValue
    {
        private readonly List<XdmItem> items;

        public XdmValue(IEnumerable<XdmItem> items)
        {
            this.items = new List<XdmItem>(items);
        }

        internal XdmValue()
        {
        }

        internal virtual IList<XdmItem> Items => items;

        /// <summary>
        /// The empty sequence for no items, the item itself for one, else this value.
        /// </summary>
        public XdmValue Simplify
        {
            get
            {
                switch (Items.Count)
                {
                    case 0:
                        return XdmEmptySequence.Instance;
                    case 1:
                        return Items[0];
                    default:
                        return this;
                }
            }
        }

        /// <summary>
        /// The items' own texts, separated by a space.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", Items.Select(i => i.ToString()));
        }

        /// <summary>
        /// The value as the XPath2 engine takes it for a variable: the item itself for one,
        /// an iterator over the items otherwise.
        /// </summary>
        internal virtual object ToXPath2()
        {
            return new NodeIterator(Items.Select(i => i.ToXPathItem()).ToList());
        }

        /// <summary>
        /// Turns what the XPath2 engine returned into a value: the empty sequence for (), the
        /// item itself for one item, else a sequence.
        /// </summary>
        internal static XdmValue FromXPath2(object result)
        {
            if (result is XPath2NodeIterator iterator)
            {
                var list = new List<XdmItem>();
                foreach (XPathItem item in iterator)
                {
                    list.Add(FromXPathItem(item));
                }
                return new XdmValue(list).Simplify;
            }
            if (result == null || result is Undefined)
            {
                return XdmEmptySequence.Instance;
            }
            if (result is XPathNavigator navigator)
            {
                return new XdmNode(navigator.Clone());
            }
            return XdmAtomicValue.FromTyped(result);
        }

        private static XdmItem FromXPathItem(XPathItem item)
        {
            if (item is XPathNavigator navigator)
            {
                return new XdmNode(navigator.Clone());
            }
            if (item is XPath2Item xpath2Item)
            {
                return XdmAtomicValue.FromTyped(xpath2Item.TypedValue);
            }
            return XdmAtomicValue.FromTyped(item.TypedValue);
        }
    }
}
