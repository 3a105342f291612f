/*
 * Reusable serialization type named qname.model, used here for the member of an explicit
 * dimension.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// Имя (qname.model): formula:qname или formula:qnameExpression.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "qname.model", Namespace = "http://xbrl.org/2008/formula")]
    public partial class qnamemodel
    {
        /// <summary>
        /// An XmlQualifiedName for a qname child, a string for a qnameExpression child. The runtime
        /// type decides which element is written.
        /// </summary>
        [XmlElement("qname", typeof(XmlQualifiedName))]
        [XmlElement("qnameExpression", typeof(string))]
        public object Item { get; set; }
    }
}
