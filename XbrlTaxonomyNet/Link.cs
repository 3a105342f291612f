using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using XbrlTaxonomyNet.XML.www_w3_org_1999_xlink;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Wraps an extended link. Role is its xlink role, which table listing uses for the title and
    /// role type lookup.
    /// </summary>
    public  class Link :  GenericElement , ITargetRoleInfo
    {
        /// <summary>
        /// Конструктор по внутреннему объекту типа XSD
        /// </summary>
        /// <param name="plink"></param>
        public Link(TaxonomyXBRL taxonomy, extendedType plink) : base(taxonomy, plink)
        {
            this.Items = plink.Items;
            this.type = plink.type;
            this.Role = plink.role;
            this.title = plink.title;
            // The source object is kept so callers can test its concrete type, for example
            // definitionLink.
            this.link = plink;
        }
        /// <summary>
        /// Содержимое ссылки
        /// </summary>
        public object[] Items { get; private set; }
        /// <summary>
        /// Тип
        /// </summary>
        public typeType type { get; private set; }
        /// <summary>
        /// Роль
        /// </summary>
        public string Role { get; private set; }
        /// <summary>
        /// Заголовок.
        /// </summary>
        public string title { get; private set; }
        /// <summary>
        /// Ссылка, созданная в объектах XSD taxonomy.
        /// </summary>
        public extendedType link { get; private set; }
        
    }
}
