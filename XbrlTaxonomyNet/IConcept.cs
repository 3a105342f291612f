using System.Xml;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Концепт таксономии.
    /// </summary>
    public interface IConcept : IHrefElement
    {
        /// <summary>
        /// Полное имя концепта.
        /// </summary>
        XmlQualifiedName Qname { get; }
        /// <summary>
        /// Имя концепта.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Ссылка на домен типизированного измерения, пустая строка если его нет.
        /// </summary>
        string TypedDomainRef { get; }
    }
}
