/*
 * Shape of the instant child of a period aspect, which carries one attribute.
 */
using System;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// formula:instant, value - выражение даты.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/formula")]
    public partial class aspectsAbstractaspectPeriodInstant
    {
        /// <summary>
        /// The attribute text as written, left unevaluated; null when the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public string value { get; set; }
    }
}
