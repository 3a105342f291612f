/*
 * Deserializes the content of an extended link. Each child element mapped below becomes one Items
 * entry, in document order and with the type its mapping names. ItemsElementName records, at the
 * same index, which element the entry was read from. The loader walks Items and builds one
 * taxonomy element per entry under its link.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_w3_org_1999_xlink;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink
{
    /// <summary>
    /// Расширенная ссылка. Items - локаторы, дуги и ресурсы, которые знает загрузчик; прочие
    /// элементы пропускаются.
    /// </summary>
    [XmlType(Namespace = "http://www.xbrl.org/2003/XLink")]
    public partial class extendedType
    {
        /// <summary>
        /// Two mappings share the local name label and two map to arcType, so the namespace tells
        /// them apart; the choice identifier keeps that distinction after reading.
        /// </summary>
        [XmlElement("loc", typeof(locatorType), Namespace = "http://www.xbrl.org/2003/linkbase")]
        [XmlElement("presentationArc", typeof(XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase.presentationArc), Namespace = "http://www.xbrl.org/2003/linkbase")]
        [XmlElement("definitionArc", typeof(XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase.definitionArc), Namespace = "http://www.xbrl.org/2003/linkbase")]
        [XmlElement("labelArc", typeof(arcType), Namespace = "http://www.xbrl.org/2003/linkbase")]
        [XmlElement("label", typeof(XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase.label), Namespace = "http://www.xbrl.org/2003/linkbase")]
        [XmlElement("arc", typeof(arcType), Namespace = "http://xbrl.org/2008/generic")]
        [XmlElement("label", typeof(XbrlTaxonomyNet.XML.xbrl_org_2008_label.label), Namespace = "http://xbrl.org/2008/label")]
        [XmlElement("parameter", typeof(XbrlTaxonomyNet.XML.xbrl_org_2008_variable.extendedParameter), Namespace = "http://xbrl.org/2008/variable")]
        [XmlElement("explicitDimension", typeof(XbrlTaxonomyNet.XML.xbrl_org_2008_filter_dimension.explicitDimension), Namespace = "http://xbrl.org/2008/filter/dimension")]
        [XmlElement("typedDimension", typeof(XbrlTaxonomyNet.XML.xbrl_org_2008_filter_dimension.typedDimension), Namespace = "http://xbrl.org/2008/filter/dimension")]
        [XmlElement("table", typeof(XbrlTaxonomyNet.XML.xbrl_org_2014_table.tabletype), Namespace = "http://xbrl.org/2014/table")]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        /// <summary>
        /// XmlIgnore keeps this from being serialized as an element of its own; it still runs
        /// parallel to Items as the choice identifier.
        /// </summary>
        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }

        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink")]
        public typeType type { get; set; }

        /// <summary>
        /// The extended link role shared by links of one network.
        /// </summary>
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string role { get; set; }

        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink")]
        public string title { get; set; }
    }
}
