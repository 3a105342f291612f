namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Меняет адрес файла таксономии при его загрузке.
    /// </summary>
    public interface IAddressChanger
    {
        /// <summary>
        /// Заменяет адрес http(s) на путь в локальном хранилище.
        /// </summary>
        string ChangeHttpAddressesToLocal(string address);
    }
}
