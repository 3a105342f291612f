/*
 * Shape of the duration child of a period aspect; start and end stay as unparsed attribute text.
 */
using System;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// formula:duration, start и end - выражения дат.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/formula")]
    public partial class aspectsAbstractaspectPeriodDuration
    {
        /// <summary>
        /// Raw attribute text, not a date; null when absent.
        /// </summary>
        [XmlAttribute]
        public string start { get; set; }

        /// <summary>
        /// Kept apart from start, and nothing here compares the two.
        /// </summary>
        [XmlAttribute]
        public string end { get; set; }
    }
}
