using System.Xml;
using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_label
{
    /// <summary>
    /// Общий лэйбл (label:label); xml:lang попадает в AnyAttr.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/label")]
    public partial class label : resourceType
    {
        [XmlAnyAttribute]
        public XmlAttribute[] AnyAttr { get; set; }
    }
}
