using System.IO;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Открывает файлы таксономии при загрузке.
    /// </summary>
    public interface ITaxonomyFileProviderFactory
    {
        /// <summary>
        /// Открывает поток файла таксономии.
        /// </summary>
        /// <param name="fileName">Полный путь к файлу.</param>
        Stream OpenFile(string fileName);
    }
}
