/*
 * Records which element each linkbase.Items entry came from. The three 2003 names need no XmlEnum
 * because they share this type's namespace; link belongs to the generic namespace.
 */
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase
{
    /// <summary>
    /// Имена расширенных ссылок в linkbase (linkbase.Items).
    /// </summary>
    [XmlType(Namespace = "http://www.xbrl.org/2003/linkbase", IncludeInSchema = false)]
    public enum ItemsChoiceType1
    {
        presentationLink,
        definitionLink,
        labelLink,
        [XmlEnum("http://xbrl.org/2008/generic:link")]
        link,
    }
}
