/*
 * Presentation arc wrapper that keeps the arc's preferred label role next to what the Arc base
 * class records.
 */
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;

namespace XbrlTaxonomyNet
{
    public  class PresentationArc : Arc
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="arc">Дуга.</param>
        public PresentationArc(TaxonomyXBRL taxonomy, presentationArc arc) : base(taxonomy, arc)
        {
            preferedLabel = arc.preferredLabel;
        }
        /// <summary>
        /// Предпочтительный лейбл.
        /// </summary>
        public string preferedLabel { get; private set; }
    }
}
