namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Элемент, на который можно сослаться по href.
    /// </summary>
    public interface IHrefElement
    {
        /// <summary>
        /// Полная ссылка на элемент.
        /// </summary>
        string href { get; }
    }
}
