using System.Xml;
using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase
{
    /// <summary>
    /// Лэйбл концепта (link:label); xml:lang попадает в AnyAttr.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.xbrl.org/2003/linkbase")]
    public partial class label : resourceType
    {
        [XmlAnyAttribute]
        public XmlAttribute[] AnyAttr { get; set; }
    }
}
