/*
 * XmlSerializer shape of the formula explicitDimension aspect. Item carries either the member name
 * or the omit marker.
 */
using System;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// Аспект явного измерения (formula:explicitDimension): formula:member или formula:omit.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/formula")]
    [XmlRoot("explicitDimension", Namespace = "http://xbrl.org/2008/formula", IsNullable = false)]
    public partial class explicitDimension : abstractdimensionaspecttype
    {
        /// <summary>
        /// A qnamemodel for member, whose own Item then holds the qname or the expression; an
        /// explicitDimensionOmit for omit; null when neither child appears.
        /// </summary>
        [XmlElement("member", typeof(qnamemodel))]
        [XmlElement("omit", typeof(explicitDimensionOmit))]
        public object Item { get; set; }
    }
}
