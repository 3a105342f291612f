/*
 * Records which element each extendedType.Items entry came from. Several entries share one .NET
 * type: labelArc and generic arc both become arcType. Each XmlEnum value is the namespace URI, a
 * colon and the local name, because the mapped elements come from several namespaces.
 */
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink
{
    /// <summary>
    /// Имена элементов содержимого расширенной ссылки (extendedType.Items).
    /// </summary>
    [XmlType(Namespace = "http://www.xbrl.org/2003/XLink", IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        [XmlEnum("http://www.xbrl.org/2003/linkbase:loc")]
        loc,
        [XmlEnum("http://www.xbrl.org/2003/linkbase:presentationArc")]
        presentationArc,
        [XmlEnum("http://www.xbrl.org/2003/linkbase:definitionArc")]
        definitionArc,
        [XmlEnum("http://www.xbrl.org/2003/linkbase:labelArc")]
        labelArc,
        [XmlEnum("http://www.xbrl.org/2003/linkbase:label")]
        label,
        [XmlEnum("http://xbrl.org/2008/generic:arc")]
        arc,
        /// <summary>
        /// The 2008 generic label, kept apart from the 2003 label above by a different member name.
        /// </summary>
        [XmlEnum("http://xbrl.org/2008/label:label")]
        label1,
        [XmlEnum("http://xbrl.org/2008/variable:parameter")]
        parameter,
        [XmlEnum("http://xbrl.org/2008/filter/dimension:explicitDimension")]
        explicitDimension,
        [XmlEnum("http://xbrl.org/2008/filter/dimension:typedDimension")]
        typedDimension,
        [XmlEnum("http://xbrl.org/2014/table:table")]
        table,
    }
}
