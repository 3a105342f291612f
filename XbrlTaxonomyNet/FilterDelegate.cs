namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Фильтр загрузки: false пропускает значение.
    /// </summary>
    public delegate bool FilterDelegate(string value);
}
