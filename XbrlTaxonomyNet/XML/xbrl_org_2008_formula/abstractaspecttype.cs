using System;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// Базовый тип правила аспекта формулы (abstract.aspect.type).
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "abstract.aspect.type", Namespace = "http://xbrl.org/2008/formula")]
    public partial class abstractaspecttype
    {
    }
}
