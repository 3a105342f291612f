/*
 * XmlSerializer shape of a variable parameter resource: four attributes on top of the resource
 * base.
 */
using System.Xml;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_variable
{
    /// <summary>
    /// Параметр (variable:parameter).
    /// </summary>
    [XmlType("parameter.type", Namespace = "http://xbrl.org/2008/variable")]
    public partial class extendedParameter : resourcetype
    {
        /// <summary>
        /// Parsed from the attribute text as a qualified name.
        /// </summary>
        [XmlAttribute]
        public XmlQualifiedName name { get; set; }

        /// <summary>
        /// Expression text, kept unevaluated.
        /// </summary>
        [XmlAttribute]
        public string select { get; set; }

        /// <summary>
        /// False when the attribute is absent, which is bool's default.
        /// </summary>
        [XmlAttribute]
        public bool required { get; set; }

        /// <summary>
        /// The @ only escapes the C# keyword; the serialized attribute is named as.
        /// </summary>
        [XmlAttribute]
        public XmlQualifiedName @as { get; set; }
    }
}
