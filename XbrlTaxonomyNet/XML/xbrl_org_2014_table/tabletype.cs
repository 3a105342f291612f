using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.xbrl_org_2008_variable;

namespace XbrlTaxonomyNet.XML.xbrl_org_2014_table
{
    /// <summary>
    /// Таблица (table:table).
    /// </summary>
    [XmlType("table.type", Namespace = "http://xbrl.org/2014/table")]
    public partial class tabletype : resourcetype
    {
    }
}
