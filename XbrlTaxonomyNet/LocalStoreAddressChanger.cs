using System;
using System.IO;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Адрес http(s) становится тем же хостом и путем в локальном хранилище:
    /// http://example.com/tax/ep.xsd - store/example.com/tax/ep.xsd. Прочие адреса не меняются.
    /// </summary>
    public class LocalStoreAddressChanger : IAddressChanger
    {
        private string _store;

        /// <param name="pathToTaxonomy">Путь к локальному хранилищу таксономий.</param>
        public LocalStoreAddressChanger(string pathToTaxonomy)
        {
            _store = Path.GetFullPath(pathToTaxonomy);
        }

        public string ChangeHttpAddressesToLocal(string address)
        {
            Uri uri;
            if (Uri.TryCreate(address, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return Path.Combine(_store, uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
            }
            return address;
        }
    }
}
