namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Элемент с идентификатором.
    /// </summary>
    public interface IIdElement
    {
        /// <summary>
        /// Идентификатор.
        /// </summary>
        string id { get; }
    }
}
