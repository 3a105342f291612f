/*
 * XmlSerializer shape of the formula unit aspect. Repeated multiplyBy and divideBy children are
 * collected into two separate arrays.
 */
using System;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// Аспект единицы измерения (formula:unit).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/formula")]
    [XmlRoot("unit", Namespace = "http://xbrl.org/2008/formula", IsNullable = false)]
    public partial class aspectsAbstractaspectUnit : abstractaspecttype
    {
        /// <summary>
        /// A flat list: each multiplyBy element becomes one entry, in document order.
        /// </summary>
        [XmlElement("multiplyBy")]
        public aspectsAbstractaspectUnitMultiplyBy[] multiplyBy { get; set; }

        /// <summary>
        /// Filled separately from multiplyBy, so interleaved children are split by element name and
        /// their mutual order is lost.
        /// </summary>
        [XmlElement("divideBy")]
        public aspectsAbstractaspectUnitDivideBy[] divideBy { get; set; }
    }
}
