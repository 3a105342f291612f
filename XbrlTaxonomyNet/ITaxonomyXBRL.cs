using System;
using System.Collections.Generic;
using System.Xml;
using XbrlTaxonomyNet.Utilities;
using Saxon.Api;
using XbrlTaxonomyNet.Dimension;
namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Описывает методы реализации таксономии XBRL.
    /// </summary>
    public interface ITaxonomyXBRL
    {
        /// <summary>
        /// Возвращает пустой документ, содержащий объявление контекстов и ед. измерения.
        /// </summary>
        XdmItem GetEmptyInstanceDocument( Processor processor = null);
        /// <summary>
        /// All links of the loaded taxonomy. Table listing searches this list for table resources.
        /// </summary>
        IList<Link> Links { get; }
        /// <summary>
        /// Возвращает словарь с ключом, содержащим роль ссылки, и значением, содержащим список ссылок  (XBRLPresentation2003.Taxonomy.Link) для данной роли.
        /// </summary>

        IDictionary<string, IList<Link>> LinksByRole { get; }
        /// <summary>
        /// Возвращает словарь с ключом, содержащим uri роли, и значением, содержащим описание роли (XBRLPresentation2003.Taxonomy.SchemaRoleType).
        /// </summary>
        IDictionary<string, SchemaRoleType> SchemaRoleTypes { get; }
        /// <summary>
        /// Позволяет изменять адрес файла таксономии при его загрузке.
        /// </summary>
        IAddressChanger AddressChanger { get; set; }
        /// <summary>
        /// Возвращает объект пространства имен, содержащий префиксы и пространства имен для текущей таксономии.
        /// </summary>
        XmlNamespaceManager NamespaceManager { get; }
        /// <summary>
        /// Параметры таксономии
        /// </summary>
        IList<Parameter> Parameters { get;}

        /// <summary>
        /// Загружает файл таксономии по ссылке на файл xml.
        /// </summary>
        /// <param name="pathToTaxonomy">Путь к локальному хранилищу таксономий.</param>
        /// <param name="entryPointUri">Ссылка на файл таксономии.</param>
        void LoadEP(string pathToTaxonomy, string entryPointUri);
        /// <summary>
        /// Загружает файл таксономии по ссылке на файл xml с заданием провайдера загрузки
        /// </summary>
        /// <param name="pathToTaxonomy">Путь к локальному хранилищу таксономий.</param>
        /// <param name="entryPointUri">Ссылка на файл таксономии.</param>
        /// <param name="fileProviderFactory">Провайдер для загрузки файлов таксономий</param>
        void LoadEP(string pathToTaxonomy, String entryPointUri, ITaxonomyFileProviderFactory fileProviderFactory);
        /// <summary>
        /// Возвращает список концепций xbrl таксономии XBRL.
        /// </summary>
        IList<Concept> Concepts { get; }
        /// <summary>
        /// Возвращает множество хранящеее ссылки на схемы таксономий в таксономии.
        /// </summary>
        ISet<string> LinkbaseRefs { get; }

        /// <summary>
        /// Фильтр для загрузки linkbase в вексель.
        /// </summary>
        FilterDelegate LinkbaseFilter { get; set; }

        /// <summary>
        /// Фильтр для загрузки лэйблов namespacePrefix в вексель.
        /// </summary>
        FilterDelegate NamespacePrefixFilter { get; set; }

        /// <summary>
        /// Фильтр для загрузки пространств имен в вексель.
        /// </summary>
        FilterDelegate NamespaceFilter { get; set; }

       /// <summary>
       /// Ищет объекты для тэга
       /// </summary>
        /// <typeparam name="T">Тэг</typeparam>
       /// <param name="list">Список ссылок</param>
       /// <returns>Слементы с найдеными объетами</returns>
        IList<Tuple<T, Tuple<IElement, XbrlTaxonomyNet.Link>>> FindElementsOfType<T>(IList<Link> list);

      /// <summary>
      /// Получить начальные дуги по  label
      /// </summary>
      /// <param name="genlink">Ссылка</param>
      /// <param name="label">ID лейбла</param>
      /// <returns>Список дуг</returns>
        IList<Arc> GetArcByStartLabel(Link genlink, string label);
        /// <summary>
        /// Получить конечные дуги по ссылке
        /// </summary>
        /// <param name="genlink">Ссылка</param>
        /// <param name="label">ID лейбла</param>
        /// <returns>Список дуг</returns>
        IList<Arc> GetArcByToLabel(Link genlink, string label);
        /// <summary>
        /// Получить концепт по qname
        /// </summary>
        /// <param name="qname">Название концепта</param>
        /// <returns>Концепт</returns>
        IConcept GetConceptByQname( XmlQualifiedName qname);
        /// <summary>
        /// Получить листинг концепта по ссылке
        /// </summary>
        /// <param name="href">Ссылка на концепт</param>
        /// <param name="lang">Язык</param>
        /// <param name="role">Роль</param>
        /// <returns>Список листингов</returns>
        IList<string> GetConceptLabelByHref(string href,string lang = "ru" , string role = "http://www.xbrl.org/2003/role/label" );

        /// <summary>
        /// Получить листинг контекста по ссылке с указанием роли
        /// </summary>
        /// <param name="href">Ссылка на концепт</param>
        /// <param name="parent">Родительский концепт</param>
        /// <param name="lang">Язык</param>
        /// <returns>Список листингов</returns>
        public IList<string> GetConceptLabelByHrefForRole(string href, IParentChild parent, string lang = "ru")
        {
            // Default implementation. It delegates to GetConceptLabelByHref with the given
            // language and the standard label role.
            return GetConceptLabelByHref(href, lang, "http://www.xbrl.org/2003/role/label");
        }
        /// <summary>
        /// Получить листинг контекста по ссылке с указанием роли
        /// </summary>
        /// <param name="href">Ссылка на концепт</param>
        /// <param name="role">Роль</param>
        /// <param name="lang">Язык</param>
        /// <returns>Список листингов</returns>
        public IList<string> GetConceptLabelByHrefForRole(string href, string role, string lang = "ru")
        {
            return GetConceptLabelByHref(href, lang, "http://www.xbrl.org/2003/role/label");
        }
        /// <summary>
        /// Получить лист элементов по ссылке
        /// </summary>
        /// <param name="href">Ссылка на элемент</param>
        /// <returns>Лист элементов</returns>
        IList<IHrefElement> GetElementByHref(string href);
        /// <summary>
        /// Получить листинг лейбла
        /// </summary>
        /// <param name="link">Ссылка для лейбла</param>
        /// <param name="label">ID лейбла</param>
        /// <returns>Лист лейблом</returns>
        IList<IElement> GetElementByLabel(Link link, string label);
        /// <summary>
        /// Получить лист Labeled элементов по ссылке
        /// </summary>
        /// <param name="genlink">Ссылка</param>
        /// <param name="label">ID лейбла</param>
        /// <returns>Лист лейблом</returns>
        IList<ILabeledElement> GetElementByLabelInsideLink(Link genlink, string label);
        /// <summary>
        /// Получить лист элементов лэйблов по ссылке
        /// </summary>
        /// <param name="href">Ссылка на лэйбл</param>
        /// <param name="lang">Язык</param>
        /// <param name="role">Роль</param>
        /// <returns>Лист лейблом</returns>
        IList<string> GetElementLabelByHref(string href, string lang = "ru", string role = "http://www.xbrl.org/2008/role/label");

        /// <summary>
        /// Получить лист с лейблами из таксономий
        /// </summary>
        /// <param name="href">Ссылка на концепт</param>
        /// <param name="lang">Язык</param>
        /// <param name="role">Роль</param>
        /// <param name="linkrole">Роль для ссылки на из таксономии</param>
        /// <param name="arcrole">Роль ссылки</param>
        /// <returns>Лист с лейблами</returns>
        IList<string> GetLabelByHref(string href, string lang = "ru", string role = "http://www.xbrl.org/2008/role/label", string linkrole = "http://www.xbrl.org/2008/role/link", string arcrole = "http://xbrl.org/arcrole/2008/element-label");
        /// <summary>
        /// Получить лист локаторов по ссылке
        /// </summary>
        /// <param name="link">Ссылка</param>
        /// <param name="href">Ссылка для поиска</param>
        /// <returns>Лист локаторов</returns>
        IList<Locator> GetLocatorByHref(Link link, string href);
        /// <summary>
        /// Получить параметр по qname
        /// </summary>
        /// <param name="qname">Имя параметра</param>
        /// <returns>Параметр</returns>
        Parameter GetParameterByQname(XmlQualifiedName qname);
        /// <summary>
        /// Получить лист ссылок по роли таксономии
        /// </summary>
        /// <param name="roleUri">Роль</param>
        /// <returns>Лист ссылок</returns>
        IList<Link> GetTaxonomyLinkByRole(string roleUri);
        /// <summary>
        /// Измерения
        /// </summary>
        TaxonomyDimensions Dimensions { get; }
    }
}
