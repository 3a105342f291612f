/*
 * Maps a resource of an extended link. Text and child elements share one XmlNode array through
 * [XmlText] and [XmlAnyElement], so mixed content keeps its document order.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_w3_org_1999_xlink;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink
{
    /// <summary>
    /// Ресурс расширенной ссылки; его содержимое (текст и элементы) лежит в Any.
    /// </summary>
    [XmlType(Namespace = "http://www.xbrl.org/2003/XLink")]
    public partial class resourceType
    {
        [XmlText]
        [XmlAnyElement]
        public XmlNode[] Any { get; set; }

        /// <summary>
        /// Unqualified, unlike the xlink attributes below.
        /// </summary>
        [XmlAttribute(DataType = "ID")]
        public string id { get; set; }

        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink")]
        public typeType type { get; set; }

        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string role { get; set; }

        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink")]
        public string title { get; set; }

        /// <summary>
        /// The name that arcs use in their from and to attributes.
        /// </summary>
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "NCName")]
        public string label { get; set; }
    }
}
