using System;
using System.Xml.Serialization;

namespace XbrlTaxonomyNet.XML.xbrl_org_2008_formula
{
    /// <summary>
    /// formula:omit типизированного измерения.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xbrl.org/2008/formula")]
    public partial class typedDimensionOmit
    {
    }
}
