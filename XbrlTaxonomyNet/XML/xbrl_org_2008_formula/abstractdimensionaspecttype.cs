/*
 * Base for formula dimension aspect rules. It adds the dimension attribute, which XmlSerializer
 * reads as a qualified name, resolving its prefix against the namespaces in scope.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// Базовый тип аспекта измерения (abstract.dimension.aspect.type).
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "abstract.dimension.aspect.type", Namespace = "http://xbrl.org/2008/formula")]
    public partial class abstractdimensionaspecttype : abstractaspecttype
    {
        [XmlAttribute]
        public XmlQualifiedName dimension { get; set; }
    }
}
