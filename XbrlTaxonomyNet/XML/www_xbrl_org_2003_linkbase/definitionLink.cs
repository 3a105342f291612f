using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase
{
    /// <summary>
    /// Ссылка определений (link:definitionLink).
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.xbrl.org/2003/linkbase")]
    public partial class definitionLink : extendedType
    {
    }
}
