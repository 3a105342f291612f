/*
 * Wraps an XLink locator and resolves its href into an absolute path plus fragment. The result
 * matches the href built by Resource and is used for lookups by href. Resolution needs the
 * enclosing TaxonomyFile, so the locator must be attached to the tree before href is first read.
 */
using System;
using System.IO;
using XbrlTaxonomyNet.XML.www_w3_org_1999_xlink;

namespace XbrlTaxonomyNet
{
    public class Locator : GenericElement, ILabeledElement
    {
        private string _href;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="locator">Локатор таксономии</param>
        protected Locator(TaxonomyXBRL taxonomy, locatorType locator) : base( taxonomy , locator)
        {
            type = locator.type;
            this.hrefFromLink = locator.href;
            role = locator.role;
            title = locator.title1;
            label = locator.label;
        }
        /// <summary>
        /// Создает элемент обертка локатора TAXONOMY  локатора taxonomy
        /// </summary>
        /// <param name="locator">Локатор таксономии</param>
        /// <returns>Элемент обертка локатора таксономии</returns>
        public static IElement CreateTaxonomyElement(TaxonomyXBRL taxonomy, locatorType locator)
        {
            return new Locator(taxonomy, locator);
        }
        /// <summary>
        /// Тип.
        /// </summary>
        public typeType type { get; private set; }
        /// <summary>
        /// Ссылка на XML.
        /// </summary>
        public string href { get { 
                // Computed once and cached, so moving the locator under another file afterwards
                // does not change it. The decoded href must contain '#', because the part after it
                // is always read.
                if(_href == null)
                {
                    string[] splitHrefs = System.Web.HttpUtility.UrlDecode(hrefFromLink)  .Split('#');
                    TaxonomyFile parentTaxonomyFile = this.GetParentOfType<TaxonomyFile>();

                    // A reference with no document part points into the same file, so only the
                    // enclosing file's full name is prefixed.
                    if (splitHrefs[0] == string.Empty || splitHrefs[0] == null)
                    {
                        _href = parentTaxonomyFile.FullName + '#' + splitHrefs[1];
                    }
                    else
                    {
                        string directoryFile = parentTaxonomyFile.DirectoryName;
                        // The document part first goes through the address changer. It is then
                        // combined with the enclosing file's directory and normalized, so
                        // "../b/x.xsd#c1" under directory "C:\tax\a" gives "C:\tax\b\x.xsd#c1"
                        // when the changer leaves the path as it is.
                        string selfLink = Taxonomy.AddressChanger.ChangeHttpAddressesToLocal(splitHrefs[0]);
                        _href = System.IO.Path.GetFullPath(System.IO.Path.Combine(directoryFile, selfLink)) + '#' + splitHrefs[1];
                    }
                }
                return _href;
            } 
        }
 
        /// <summary>
        /// Роль.
        /// </summary>
        public string role { get; private set;}
        /// <summary>
        /// Заголовок.
        /// </summary>
        public string title { get; private set; }
        /// <summary>
        /// Лэйбл.
        /// </summary>
        public string label { get; private set; }
        /// <summary>
        /// Ссылка на XML.
        /// </summary>
        public string hrefFromLink { get; private set; } 
        
    }
}
