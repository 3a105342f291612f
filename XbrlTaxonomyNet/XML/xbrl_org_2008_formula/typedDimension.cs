/*
 * XmlSerializer shape of the formula typedDimension aspect, whose Item is an omit marker, a value
 * element or xpath text. The Item setter rewrites a value: instead of the wrapper element it keeps
 * the wrapper's first child element. Readers of Item therefore get the dimension's domain element
 * directly.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// Аспект типизированного измерения (formula:typedDimension): formula:omit, formula:value или formula:xpath.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/formula")]
    [XmlRoot("typedDimension", Namespace = "http://xbrl.org/2008/formula", IsNullable = false)]
    public partial class typedDimension : abstractdimensionaspecttype
    {
        /// <summary>
        /// Backing store. After an XmlElement is assigned, it holds that element's first child
        /// element rather than the element itself.
        /// </summary>
        private object itemField;

        /// <summary>
        /// Для formula:value - сам элемент домена внутри него (значение измерения), а не обертка.
        /// </summary>
        [XmlElement("omit", typeof(typedDimensionOmit))]
        [XmlElement("value", typeof(XmlElement))]
        [XmlElement("xpath", typeof(string))]
        public object Item
        {
            get { return itemField; }
            // Example: for <value><!-- c --><d>5</d></value> the serializer assigns the value
            // element, and Item then returns the d element.
            set
            {
                XmlElement wrapper = value as XmlElement;
                // Stored first, so that an omit marker, xpath text or an element without element
                // children stays exactly as assigned.
                itemField = value;
                if (wrapper != null)
                {
                    // Text, comment and whitespace nodes are skipped. Every assigned XmlElement is
                    // unwrapped, so assigning the stored element back replaces it with its own
                    // first child element.
                    foreach (XmlNode child in wrapper.ChildNodes)
                    {
                        if (child is XmlElement)
                        {
                            itemField = child;
                            break;
                        }
                    }
                }
            }
        }
    }
}
