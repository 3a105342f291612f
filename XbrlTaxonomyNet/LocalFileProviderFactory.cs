using System.IO;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Открывает файлы таксономии с диска.
    /// </summary>
    public class LocalFileProviderFactory : ITaxonomyFileProviderFactory
    {
        public Stream OpenFile(string fileName)
        {
            return File.OpenRead(fileName);
        }
    }
}
