using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Дуга определений с атрибутами xbrldt.
    /// </summary>
    public class DefinitionArc : Arc
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="arc">Дуга.</param>
        public DefinitionArc(TaxonomyXBRL taxonomy, definitionArc arc) : base(taxonomy, arc)
        {
            targetRole = arc.targetRole;
            closed = arc.closed;
            usable = arc.usable;
        }
        /// <summary>
        /// Роль ссылки, в которой продолжается дуга (xbrldt:targetRole); null если не задана.
        /// </summary>
        public string targetRole { get; private set; }
        /// <summary>
        /// Закрытый гиперкуб (xbrldt:closed).
        /// </summary>
        public bool closed { get; private set; }
        /// <summary>
        /// Член, в который ведет дуга, допустим (xbrldt:usable); true если не задано.
        /// </summary>
        public bool usable { get; private set; }
    }
}
