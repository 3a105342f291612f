/*
 * Adds the xbrldt dimension attributes to a definition arc. All three are read from attributes in
 * the xbrldt namespace.
 */
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase
{
    /// <summary>
    /// Дуга определений (link:definitionArc) с атрибутами xbrldt.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.xbrl.org/2003/linkbase")]
    public partial class definitionArc : arcType
    {
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://xbrl.org/2005/xbrldt", DataType = "anyURI")]
        public string targetRole { get; set; }

        /// <summary>
        /// Reads false when the attribute is absent.
        /// </summary>
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://xbrl.org/2005/xbrldt")]
        public bool closed { get; set; }

        /// <summary>
        /// Starts true, and DefaultValue(true) makes the serializer treat true as the default, so a
        /// missing attribute leaves true.
        /// </summary>
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://xbrl.org/2005/xbrldt")]
        [DefaultValue(true)]
        public bool usable { get; set; } = true;
    }
}
