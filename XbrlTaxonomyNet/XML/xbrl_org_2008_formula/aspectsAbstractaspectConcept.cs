/*
 * XmlSerializer shape of the formula concept aspect: the element binds to this class as a root,
 * and Item takes whichever name child appears.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// Аспект концепта (formula:concept): formula:qname или formula:qnameExpression.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/formula")]
    [XmlRoot("concept", Namespace = "http://xbrl.org/2008/formula", IsNullable = false)]
    public partial class aspectsAbstractaspectConcept : abstractaspecttype
    {
        /// <summary>
        /// An XmlQualifiedName for a qname child or a string for a qnameExpression child. On
        /// writing, the runtime type picks the element name.
        /// </summary>
        [XmlElement("qname", typeof(XmlQualifiedName))]
        [XmlElement("qnameExpression", typeof(string))]
        public object Item { get; set; }
    }
}
