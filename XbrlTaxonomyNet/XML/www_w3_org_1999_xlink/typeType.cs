/*
 * Member names equal the xlink:type attribute values, so XmlSerializer reads type="arc" as
 * typeType.arc.
 */
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.www_w3_org_1999_xlink
{
    /// <summary>
    /// Значения атрибута xlink:type.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/1999/xlink")]
    public enum typeType
    {
        simple,
        extended,
        title,
        resource,
        locator,
        arc,
    }
}
