/*
 * Maps the xlink attributes of a link:loc element for XmlSerializer; extendedType reads link:loc
 * children into this type.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.www_w3_org_1999_xlink
{
    /// <summary>
    /// Локатор (link:loc).
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/1999/xlink")]
    public partial class locatorType
    {
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink")]
        public typeType type { get; set; }

        /// <summary>
        /// Kept as the raw attribute text; relative paths and fragments are not resolved here.
        /// </summary>
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href { get; set; }

        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string role { get; set; }

        /// <summary>
        /// Атрибут xlink:title.
        /// </summary>
        [XmlAttribute("title", Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink")]
        public string title1 { get; set; }

        /// <summary>
        /// The name that arcs use in their from and to attributes.
        /// </summary>
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "NCName")]
        public string label { get; set; }
    }
}
