/*
 * Holds the xlink attributes shared by arcs. presentationArc and definitionArc extend it, and
 * labelArc and generic arc deserialize straight into it.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_w3_org_1999_xlink;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink
{
    /// <summary>
    /// Дуга расширенной ссылки.
    /// </summary>
    [XmlType(Namespace = "http://www.xbrl.org/2003/XLink")]
    public partial class arcType
    {
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink")]
        public typeType type { get; set; }

        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string arcrole { get; set; }

        /// <summary>
        /// from and to hold labels of other elements in the same extended link, not hrefs.
        /// </summary>
        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "NCName")]
        public string from { get; set; }

        [XmlAttribute(Form = XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "NCName")]
        public string to { get; set; }
    }
}
