using System.Xml;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Концепт: глобальный xs:element схемы таксономии.
    /// </summary>
    public class Concept : GenericElement, IConcept, IIdElement
    {
        private string _href;
        private string _typedDomainRef;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="element">Элемент xs:element</param>
        /// <param name="targetNamespace">Пространство имен схемы</param>
        public Concept(TaxonomyXBRL taxonomy, XmlElement element, string targetNamespace) : base(taxonomy, element)
        {
            Name = element.GetAttribute("name");
            id = element.GetAttribute("id");
            Qname = new XmlQualifiedName(Name, targetNamespace);
            typedDomainRefFromSchema = element.GetAttribute("typedDomainRef", "http://xbrl.org/2005/xbrldt");
        }
        /// <summary>
        /// Полное имя концепта.
        /// </summary>
        public XmlQualifiedName Qname { get; private set; }
        /// <summary>
        /// Имя концепта.
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Идентификатор.
        /// </summary>
        public string id { get; private set; }
        /// <summary>
        /// Атрибут xbrldt:typedDomainRef, как он записан в схеме.
        /// </summary>
        public string typedDomainRefFromSchema { get; private set; }
        /// <summary>
        /// Ссылка на концепт: полный путь схемы и id.
        /// </summary>
        public string href
        {
            get
            {
                if (_href == null)
                {
                    _href = GetParentOfType<TaxonomyFile>().FullName + '#' + id;
                }
                return _href;
            }
        }
        /// <summary>
        /// Ссылка на домен типизированного измерения, разрешенная как Locator.href; пустая строка если его нет.
        /// </summary>
        public string TypedDomainRef
        {
            get
            {
                if (_typedDomainRef == null)
                {
                    _typedDomainRef = typedDomainRefFromSchema == string.Empty ? string.Empty : Taxonomy.ResolveHref(GetParentOfType<TaxonomyFile>(), typedDomainRefFromSchema);
                }
                return _typedDomainRef;
            }
        }
    }
}
