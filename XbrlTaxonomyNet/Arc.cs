using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Дуга: связь от метки from к метке to с ролью arcrole.
    /// </summary>
    public class Arc : GenericElement
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="arc">Дуга.</param>
        public Arc(TaxonomyXBRL taxonomy, arcType arc) : base(taxonomy, arc)
        {
            arcrole = arc.arcrole;
            from = arc.from;
            to = arc.to;
        }
        /// <summary>
        /// Роль дуги.
        /// </summary>
        public string arcrole { get; private set; }
        /// <summary>
        /// Начальная метка.
        /// </summary>
        public string from { get; private set; }
        /// <summary>
        /// Конечная метка.
        /// </summary>
        public string to { get; private set; }
    }
}
