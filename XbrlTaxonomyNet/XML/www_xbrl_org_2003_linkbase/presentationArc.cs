/*
 * Presentation arc; preferredLabel is its only extra attribute and is read unqualified.
 */
using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase
{
    /// <summary>
    /// Дуга представления (link:presentationArc).
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.xbrl.org/2003/linkbase")]
    public partial class presentationArc : arcType
    {
        [XmlAttribute(DataType = "anyURI")]
        public string preferredLabel { get; set; }
    }
}
