/*
 * XmlSerializer shape of the formula entityIdentifier aspect. Its own data is the single value
 * attribute; anything else comes from abstractaspecttype.
 */
using System;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// Аспект идентификатора (formula:entityIdentifier).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/formula")]
    [XmlRoot("entityIdentifier", Namespace = "http://xbrl.org/2008/formula", IsNullable = false)]
    public partial class aspectsAbstractaspectEntityIdentifier : abstractaspecttype
    {
        /// <summary>
        /// The attribute text as written: nothing here evaluates or checks it, and it stays null
        /// when the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public string value { get; set; }
    }
}
