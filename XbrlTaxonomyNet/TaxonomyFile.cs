using System.IO;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Файл таксономии: родитель всего, что прочитано из этого файла.
    /// </summary>
    public class TaxonomyFile : GenericElement
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="taxonomy">Таксономия</param>
        /// <param name="fileName">Имя файла (или полный путь)</param>
        /// <param name="directoryName">Каталог файла</param>
        public TaxonomyFile(TaxonomyXBRL taxonomy, string fileName, string directoryName) : base(taxonomy, Path.GetFullPath(Path.Combine(directoryName, fileName)))
        {
            FullName = (string)ElementObject;
            DirectoryName = Path.GetDirectoryName(FullName);
        }
        /// <summary>
        /// Полный путь к файлу.
        /// </summary>
        public string FullName { get; private set; }
        /// <summary>
        /// Каталог файла.
        /// </summary>
        public string DirectoryName { get; private set; }
    }
}
