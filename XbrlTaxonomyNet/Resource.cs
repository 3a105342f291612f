/*
 * Wraps an XLink resource and copies its id, type, role, title and label. It also builds an href
 * from the enclosing file and the id, in the same form as Locator.href.
 */
namespace XbrlTaxonomyNet
{
    public class Resource : GenericElement, ILabeledElement, IIdElement
    {
        private string _href;
        public Resource( TaxonomyXBRL taxonomy, XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink.resourceType resource ) : base(taxonomy , resource)
        {
            id = resource.id;
            type = resource.type;
            role = resource.role;
            title = resource.title;
            label = resource.label;
        }
        public string id { get; private set; }
        public XbrlTaxonomyNet.XML.www_w3_org_1999_xlink.typeType type { get; private set; }

        public string role { get; private set; }
        public string title { get; private set; }
        public string label { get; private set; }
        public string href
        {
            get
            {
                // Built once as the enclosing file's full name, then "#", then the id. It needs a
                // TaxonomyFile ancestor when first read and ignores later moves.
                if (_href == null)
                {
                    TaxonomyFile parentTaxonomyFile = this.GetParentOfType<TaxonomyFile>();
                    _href = parentTaxonomyFile.FullName + '#' + id;
                }
                return _href;
            }
        }

    }
}
