/*
 * XmlSerializer shape of the formula period aspect. The choice among duration, forever and instant
 * is held in one Item property, and the runtime type of Item tells which child was read.
 */
using System;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// Аспект периода (formula:period): instant, duration или forever.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/formula")]
    [XmlRoot("period", Namespace = "http://xbrl.org/2008/formula", IsNullable = false)]
    public partial class aspectsAbstractaspectPeriod : abstractaspecttype
    {
        /// <summary>
        /// Holds one of the three child classes, or null when no such child was read. Only these
        /// three types have an element name to be written under.
        /// </summary>
        [XmlElement("duration", typeof(aspectsAbstractaspectPeriodDuration))]
        [XmlElement("forever", typeof(aspectsAbstractaspectPeriodForever))]
        [XmlElement("instant", typeof(aspectsAbstractaspectPeriodInstant))]
        public object Item { get; set; }
    }
}
