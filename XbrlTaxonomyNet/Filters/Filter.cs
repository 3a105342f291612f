using XbrlTaxonomyNet.XML.xbrl_org_2008_variable;

namespace XbrlTaxonomyNet.Filters
{
    /// <summary>
    /// Фильтр формул (df:explicitDimension, df:typedDimension).
    /// </summary>
    public class Filter : Resource
    {
        protected Filter(TaxonomyXBRL taxonomy, resourcetype filter) : base(taxonomy, filter)
        {
        }
        /// <summary>
        /// Создает обертку фильтра
        /// </summary>
        /// <param name="taxonomy">Таксономия</param>
        /// <param name="filter">Фильтр таксономии</param>
        /// <returns>Элемент обертки фильтра</returns>
        public static IElement CreateFilter(TaxonomyXBRL taxonomy, resourcetype filter)
        {
            return new Filter(taxonomy, filter);
        }
    }
}
