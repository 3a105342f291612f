/*
 * Wraps a 2003 linkbase label or a 2008 generic label as a Resource. It adds the label text and
 * language, read from the raw element's content and extra attributes.
 */
using System.Linq;
using System.Xml;
 
 

namespace XbrlTaxonomyNet
{
    public class Label : Resource
    {
        public string Lang { get; set; }
        public string Text { get; set; }
        public Label(TaxonomyXBRL taxonomy , XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink.resourceType resource , System.Xml.XmlAttribute[] anyAttr ) : base(taxonomy, resource)
        {
            if(resource.Any != null && resource.Any.Length > 0 )
            {
                // Only the first item of the content is used; a label with no content keeps Text
                // null.
                Text = resource.Any[0].Value;
            }
            
            if(anyAttr != null)
            {
               // The attribute is matched by local name alone, so any lang attribute counts
               // whatever its namespace; when none is present Lang stays null.
               XmlAttribute attrLang = anyAttr.Where(p => p.LocalName == "lang").FirstOrDefault();
                if (attrLang != null)
                {
                    Lang = attrLang.Value;
                }
            }
            
        }
    
        public Label(TaxonomyXBRL taxonomy , XbrlTaxonomyNet.XML.xbrl_org_2008_label.label resource) : this( taxonomy , resource , resource.AnyAttr)
        {
           
        }
        /// <summary>
        /// Создает лэйбл по стандартам таксономии
        /// </summary>
        /// <param name="taxonomy">Таксономия</param>
        /// <param name="resource">Ссылка</param>
        public Label(TaxonomyXBRL taxonomy, XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase.label resource) : this(taxonomy, resource, resource.AnyAttr)
        {

        }
    }
}
