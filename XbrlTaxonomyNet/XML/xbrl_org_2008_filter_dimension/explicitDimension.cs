using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.xbrl_org_2008_variable;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_filter_dimension
{
    /// <summary>
    /// Фильтр явного измерения (df:explicitDimension); его дочерние элементы лежат в Any.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/filter/dimension")]
    public partial class explicitDimension : resourcetype
    {
    }
}
