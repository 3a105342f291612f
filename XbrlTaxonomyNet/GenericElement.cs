/*
 * Wraps objects produced by the .NET XSD classes in a tree of taxonomy elements, each holding its
 * taxonomy, its raw object and links to its parent and children. CreateTaxonomyElement picks a
 * wrapper subclass by testing the runtime type of the raw object. It falls back to a plain
 * GenericElement when no test matches. CreateTaxonomyElementFile builds a TaxonomyFile node in the
 * same way. Both factories attach the new node to the parent when one is given. GetParentOfType
 * walks the Parent chain upward, which is how subclasses such as Locator and Resource find the
 * file that holds them.
 */
using System;
using System.Collections.Generic;
using log4net;
using XbrlTaxonomyNet.XML;
using XbrlTaxonomyNet.XML.www_w3_org_1999_xlink;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;
using XbrlTaxonomyNet.XML.xbrl_org_2008_filter_dimension;
using XbrlTaxonomyNet.XML.xbrl_org_2008_label;
using XbrlTaxonomyNet.XML.xbrl_org_2008_variable;
using Filter = XbrlTaxonomyNet.Filters.Filter;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Базовый класс для объектов в таксономии. Обертка над объектами .NET XSD
    /// </summary>
    public class GenericElement : IElement
    {
        /// <summary>
        /// Created on the first read of Children, so an element that never gets children never
        /// allocates a list.
        /// </summary>
        private List<IParentChild> _children;
        private TaxonomyXBRL _taxonomyXBRL;
        /// <summary>
        /// Родитель
        /// </summary>
        public IParentChild Parent { get; set; }
        /// <summary>
        /// Список содержимого
        /// </summary>
        public List<IParentChild> Children { get { if (_children == null) { _children = new List<IParentChild>(); } return _children; } }
        /// <summary>
        /// Добавить в список содержимого
        /// </summary>
        public void AddChild(IParentChild newChild)
        {
            // The Parent reference is set before the child joins the list. An element already held
            // by another parent stays in that parent's list; only its Parent reference moves.
            // Adding the same child twice puts it in the list twice.
            newChild.Parent = this;
            Children.Add(newChild);
        }
        /// <summary>
        /// Удалить из списка содержимого
        /// </summary>
        public void RemoveChild(IParentChild newChild)
        {
            // Parent is cleared even when the child is not in this list, and List.Remove drops
            // only the first occurrence.
            newChild.Parent = null;
            Children.Remove(newChild);
        }

        /// <summary>
        /// Таксономия
        /// </summary>
        public TaxonomyXBRL Taxonomy { get { return _taxonomyXBRL; } }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="taxonomy">Таксономия</param>
        
        protected GenericElement(TaxonomyXBRL taxonomy, object element)
        {
            // The constructor is protected, so a plain wrapper is made only through
            // CreateTaxonomyElement or by a subclass constructor.
            _taxonomyXBRL = taxonomy;
            ElementObject = element;
        }

        /// <summary>
        /// Создает элемент обертки над файлом taxonomy
        /// </summary>
        /// <param name="taxonomy"></param>
        /// <param name="fileName"></param>
        /// <param name="directoryName"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static IElement CreateTaxonomyElementFile(TaxonomyXBRL taxonomy, string fileName ,string directoryName, IParentChild parent = null)
        {
            // The file wrapper is attached to the parent only when one is passed; otherwise the
            // caller owns the detached node.
            IElement new_obj = new TaxonomyFile( taxonomy, fileName ,directoryName);
            if (parent != null)
            {
                parent.AddChild(new_obj);
            }
            return new_obj;
        }
        /// <summary>
        /// Создает элемент обертки над объектом taxonomy
        /// </summary>
        /// <param name="element">Объект XSD .NET</param>
        /// <param name="parent">Родительский элемент обертки таксономии</param>
        /// <returns>Элемент обертки таксономии</returns>

        public static IElement CreateTaxonomyElement(TaxonomyXBRL taxonomy, Object element, IParentChild parent = null)
        {
            IElement new_obj = null;
  
            
            // The order of the tests matters because the first match wins. Both label types and
            // extendedParameter are passed to Resource's resourceType constructor, so they must be
            // tested before the resourceType branch, or they would become plain Resource objects.
            // The specific arc types are likewise tested before arcType.
            if (element is locatorType locatorPlain)
            {
                new_obj = Locator.CreateTaxonomyElement( taxonomy , locatorPlain);
            }
            else if (element is XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase.label linkbaseLabel)
            {

                new_obj = new Label(taxonomy , linkbaseLabel);
            }
            else if (element is XbrlTaxonomyNet.XML.xbrl_org_2008_label.label genericLabel)
            {

                new_obj = new Label(taxonomy, genericLabel);
            }
            else if (element is extendedParameter  parameter)
            {

                new_obj = new Parameter(taxonomy, parameter);
            }
            else if (element is XbrlTaxonomyNet.XML.xbrl_org_2008_variable.resourcetype filterResource &&
                (filterResource is explicitDimension || filterResource is typedDimension))
            {
                // Only explicit and typed dimension resources become filters here. Any other
                // resource of this 2008 type goes on to the later tests.
                new_obj = Filter.CreateFilter(taxonomy, filterResource);
            }
            else if (element is XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink.resourceType resourceType)
            {

                new_obj = new Resource(taxonomy, resourceType);
            }
            else if  (element is presentationArc presArc)
            {
                new_obj = new PresentationArc(taxonomy, presArc);
            }   
            else if (element is definitionArc defArc)
            {
                new_obj = new DefinitionArc(taxonomy, defArc);
            }
            else if (element is arcType arcType)
            {
     
                    new_obj = new Arc(taxonomy, arcType);
             
            }
            else if (element is extendedType extendedP2003XLink)
            {
                new_obj = new Link(taxonomy, extendedP2003XLink);
            }
            else
            {
                // Anything not matched is still wrapped, so every element of the XSD tree gets a
                // node in the wrapper tree.
                new_obj = new GenericElement(taxonomy, element);
            }

            // Attaching here sets the Parent link that href and File lookups in subclasses depend
            // on.
            if (parent != null)
            {
                parent.AddChild(new_obj);
            }
            
            return new_obj;
        }
        /// <summary>
        /// Получить родительский элемент указанного типа
        /// </summary>
        /// <typeparam name="T">Тип с которым ищется совпадение</typeparam>
        /// <returns>Родительский элемент</returns>
        public T GetParentOfType<T>()
        {
            // The search starts at Parent, so the element itself is never returned. If no ancestor
            // matches, the result is default(T), which is null for reference types.
            T returnParent = default(T);
            IParentChild curParent = Parent;
            while (curParent != null)
            {
                if (curParent is T found)
                {
                    returnParent = found;
                    break;
                }

                curParent = curParent.Parent;
            }
            return returnParent;
        }
        /// <summary>
        /// Тип элемента
        /// </summary>
        public Type ElementType { get { return ElementObject.GetType(); } }
        /// <summary>
        /// Объект .NET
        /// </summary>
        public object ElementObject { get; private set; }

    }
}
