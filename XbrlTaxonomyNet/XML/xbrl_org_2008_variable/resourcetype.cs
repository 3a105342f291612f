using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_variable
{
    /// <summary>
    /// Ресурс спецификации variable: основа параметров и фильтров.
    /// </summary>
    [XmlType("resource.type", Namespace = "http://xbrl.org/2008/variable")]
    public partial class resourcetype : resourceType
    {
    }
}
