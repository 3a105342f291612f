using System.Xml;

namespace XbrlTaxonomyNet.Dimension
{
    /// <summary>
    /// Член измерения: имя измерения и имя его члена. Для значения типизированного измерения
    /// Member равен null.
    /// </summary>
    public class DimensionMember
    {
        /// <summary>
        /// Измерение
        /// </summary>
        public XmlQualifiedName Dimension { get; set; }
        /// <summary>
        /// Член измерения
        /// </summary>
        public XmlQualifiedName Member { get; set; }

        public DimensionMember(XmlQualifiedName dimension, XmlQualifiedName member)
        {
            Dimension = dimension;
            Member = member;
        }
    }
}
