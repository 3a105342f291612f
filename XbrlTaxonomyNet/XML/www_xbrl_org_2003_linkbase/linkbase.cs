/*
 * Root type given to XmlSerializer for a linkbase file. Items holds the extended links in document
 * order, and ItemsElementName names each one.
 */
using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;

namespace XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase
{
    /// <summary>
    /// Корневой элемент файла linkbase. Items - его расширенные ссылки.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.xbrl.org/2003/linkbase")]
    [XmlRoot(Namespace = "http://www.xbrl.org/2003/linkbase", IsNullable = false)]
    public partial class linkbase
    {
        /// <summary>
        /// Presentation, label and generic links map to plain extendedType; only definitionLink has
        /// a subclass of its own.
        /// </summary>
        [XmlElement("presentationLink", typeof(extendedType))]
        [XmlElement("definitionLink", typeof(definitionLink))]
        [XmlElement("labelLink", typeof(extendedType))]
        [XmlElement("link", typeof(extendedType), Namespace = "http://xbrl.org/2008/generic")]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName { get; set; }
    }
}
