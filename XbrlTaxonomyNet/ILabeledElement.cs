namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Элемент ссылки с меткой xlink:label.
    /// </summary>
    public interface ILabeledElement : IHrefElement
    {
        /// <summary>
        /// Лэйбл.
        /// </summary>
        string label { get; }
    }
}
