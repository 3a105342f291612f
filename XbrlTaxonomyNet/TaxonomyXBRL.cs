/*
 * Loads an XBRL taxonomy from an entry-point schema and indexes what it reads for later lookup.
 * LoadEP picks the file provider and address changer. LoadSchema then works depth first: it
 * collects concepts and role types, follows imports and includes, and passes each accepted
 * linkbaseRef to LoadLinkbase. LoadLinkbase deserializes the file into Link objects and their
 * child elements. A set of loaded full paths, shared by both loaders, means each file is read only
 * once, even through cycles. The lookup methods only query the collected links, concepts,
 * parameters and href index, so LoadEP must run first; Dimensions stays null until loading ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using log4net;
using Saxon.Api;
using XbrlTaxonomyNet.Dimension;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_XLink;
using XPath2ExpressionNet;
using XPath2ExpressionNet.Utilities;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Таксономия XBRL, загруженная из точки входа в локальном хранилище.
    /// </summary>
    public class TaxonomyXBRL : ITaxonomyXBRL
    {
        /// <summary>
        /// Namespace URIs used for the xs and link query prefixes, for reading xlink:href and in
        /// the empty instance document.
        /// </summary>
        private const string XS = "http://www.w3.org/2001/XMLSchema";
        private const string LINK = "http://www.xbrl.org/2003/linkbase";
        private const string XLINK = "http://www.w3.org/1999/xlink";

        private static readonly ILog log = LogManager.GetLogger(typeof(TaxonomyXBRL));
        /// <summary>
        /// Static, so every taxonomy reuses one serializer for the linkbase root type.
        /// </summary>
        private static readonly XmlSerializer linkbaseSerializer = new XmlSerializer(typeof(linkbase));

        /// <summary>
        /// Set by LoadEP; ReadFile opens every schema and linkbase through it.
        /// </summary>
        private ITaxonomyFileProviderFactory _fileProvider;
        /// <summary>
        /// The entry point exactly as passed to LoadEP, before address change; it becomes the
        /// schemaRef href of the empty instance document.
        /// </summary>
        private string _entryPointUri;
        private XdmItem _emptyInstanceDocument;
        /// <summary>
        /// Full paths of schemas and linkbases already read, in one set for both kinds, so a path
        /// read as a schema is never read again as a linkbase.
        /// </summary>
        private HashSet<string> _loadedFiles = new HashSet<string>();
        /// <summary>
        /// Holds only the first concept for each QName; later duplicates still go into Concepts.
        /// </summary>
        private Dictionary<XmlQualifiedName, Concept> _conceptsByQname = new Dictionary<XmlQualifiedName, Concept>();
        /// <summary>
        /// Concepts and resources grouped by their href, in load order; locators are expanded
        /// through this in GetElementByLabel.
        /// </summary>
        private Dictionary<string, List<IHrefElement>> _elementsByHref = new Dictionary<string, List<IHrefElement>>();

        public IList<Link> Links { get; } = new List<Link>();
        /// <summary>
        /// The same Link objects as Links, grouped by role; each list keeps load order.
        /// </summary>
        public IDictionary<string, IList<Link>> LinksByRole { get; } = new Dictionary<string, IList<Link>>();
        /// <summary>
        /// Keyed by roleURI; the first roleType read for a URI is kept.
        /// </summary>
        public IDictionary<string, SchemaRoleType> SchemaRoleTypes { get; } = new Dictionary<string, SchemaRoleType>();
        /// <summary>
        /// Если не задан до загрузки, LoadEP ставит LocalStoreAddressChanger для хранилища.
        /// </summary>
        public IAddressChanger AddressChanger { get; set; }
        public XmlNamespaceManager NamespaceManager { get; } = new ThreadSafeXmlNamespaceManager(new ThreadSafeNameTable());
        public IList<Parameter> Parameters { get; } = new List<Parameter>();
        public IList<Concept> Concepts { get; } = new List<Concept>();
        /// <summary>
        /// Resolved full paths of accepted linkbaseRefs, including ones whose file had already been
        /// loaded.
        /// </summary>
        public ISet<string> LinkbaseRefs { get; } = new HashSet<string>();
        /// <summary>
        /// For each filter, null means accept all. LinkbaseFilter receives the raw xlink:href
        /// before resolution.
        /// </summary>
        public FilterDelegate LinkbaseFilter { get; set; }
        /// <summary>
        /// Receives a namespace prefix from a file's root element; rejected prefixes are not added
        /// to NamespaceManager.
        /// </summary>
        public FilterDelegate NamespacePrefixFilter { get; set; }
        /// <summary>
        /// Receives the namespace attribute of xs:import only; xs:include is always followed.
        /// </summary>
        public FilterDelegate NamespaceFilter { get; set; }
        public TaxonomyDimensions Dimensions { get; private set; }

        public void LoadEP(string pathToTaxonomy, string entryPointUri)
        {
            // Null makes the overload below use LocalFileProviderFactory.
            LoadEP(pathToTaxonomy, entryPointUri, null);
        }

        public void LoadEP(string pathToTaxonomy, String entryPointUri, ITaxonomyFileProviderFactory fileProviderFactory)
        {
            _fileProvider = fileProviderFactory ?? new LocalFileProviderFactory();
            if (AddressChanger == null)
            {
                AddressChanger = new LocalStoreAddressChanger(pathToTaxonomy);
            }
            _entryPointUri = entryPointUri;
            LoadSchema(Path.GetFullPath(Path.Combine(pathToTaxonomy, AddressChanger.ChangeHttpAddressesToLocal(entryPointUri))));
            // Created only after every reachable file has been loaded.
            Dimensions = new TaxonomyDimensions(this);
        }

        /// <summary>
        /// Разрешает ссылку из файла как Locator.href: пустая часть до '#' - сам файл, иначе адрес
        /// через AddressChanger относительно каталога файла.
        /// </summary>
        internal string ResolveHref(TaxonomyFile file, string href)
        {
            // UrlDecode also turns '+' into a space. Example: in /s/a/x.xsd, "../b/y.xml#lbl"
            // gives /s/b/y.xml#lbl and "#c1" gives /s/a/x.xsd#c1.
            string[] parts = System.Web.HttpUtility.UrlDecode(href).Split('#');
            string path = parts[0] == string.Empty ? file.FullName :
                Path.GetFullPath(Path.Combine(file.DirectoryName, AddressChanger.ChangeHttpAddressesToLocal(parts[0])));
            return parts.Length > 1 ? path + '#' + parts[1] : path;
        }

        private XmlDocument ReadFile(string fullName)
        {
            log.Debug("Загрузка " + fullName);
            XmlDocument doc = new XmlDocument();
            // The stream is disposed as soon as the document is parsed.
            using (Stream stream = _fileProvider.OpenFile(fullName))
            {
                doc.Load(stream);
            }
            // Префиксы файла: первое объявление префикса остается.
            foreach (XmlAttribute attr in doc.DocumentElement.Attributes)
            {
                // Only xmlns:prefix declarations pass; a default xmlns attribute has an empty
                // Prefix, so it is skipped.
                if (attr.Prefix == "xmlns" && (NamespacePrefixFilter == null || NamespacePrefixFilter(attr.LocalName))
                    && NamespaceManager.LookupNamespace(attr.LocalName) == null)
                {
                    NamespaceManager.AddNamespace(attr.LocalName, attr.Value);
                }
            }
            return doc;
        }

        private void AddHref(IHrefElement element)
        {
            List<IHrefElement> list;
            // Elements with the same href share one list, so more than one element can answer a
            // single href.
            if (!_elementsByHref.TryGetValue(element.href, out list))
            {
                list = new List<IHrefElement>();
                _elementsByHref.Add(element.href, list);
            }
            list.Add(element);
        }

        private void LoadSchema(string fullName)
        {
            // Add returns false for a path seen before, which also stops an import or include
            // cycle.
            if (!_loadedFiles.Add(fullName)) { return; }
            XmlDocument doc = ReadFile(fullName);
            TaxonomyFile file = (TaxonomyFile)GenericElement.CreateTaxonomyElementFile(this, Path.GetFileName(fullName), Path.GetDirectoryName(fullName));
            XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("xs", XS);
            nsm.AddNamespace("link", LINK);
            XmlElement schema = doc.DocumentElement;
            string targetNamespace = schema.GetAttribute("targetNamespace");

            // The path is relative to the root, so only top-level element declarations become
            // concepts.
            foreach (XmlElement element in schema.SelectNodes("xs:element", nsm))
            {
                // GetAttribute returns an empty string when targetNamespace is missing, so
                // concepts get an empty namespace.
                Concept concept = new Concept(this, element, targetNamespace);
                file.AddChild(concept);
                Concepts.Add(concept);
                _conceptsByQname.TryAdd(concept.Qname, concept);
                AddHref(concept);
            }
            foreach (XmlElement roleType in schema.SelectNodes("xs:annotation/xs:appinfo/link:roleType", nsm))
            {
                // definition is null when the roleType has no link:definition child.
                SchemaRoleType schemaRoleType = new SchemaRoleType { id = roleType.GetAttribute("id"), roleURI = roleType.GetAttribute("roleURI"),
                    definition = roleType.SelectSingleNode("link:definition", nsm)?.InnerText };
                foreach (XmlNode usedOn in roleType.SelectNodes("link:usedOn", nsm))
                {
                    schemaRoleType.usedOn.Add(usedOn.InnerText);
                }
                SchemaRoleTypes.TryAdd(schemaRoleType.roleURI, schemaRoleType);
            }
            // Imports are followed before this file's linkbaseRefs, so whole imported schema
            // trees, with their linkbases, load first.
            foreach (XmlElement import in schema.SelectNodes("xs:import|xs:include", nsm))
            {
                string location = import.GetAttribute("schemaLocation");
                // An import or include without schemaLocation is skipped.
                if (location != string.Empty && (import.LocalName == "include" || NamespaceFilter == null || NamespaceFilter(import.GetAttribute("namespace"))))
                {
                    LoadSchema(ResolveHref(file, location));
                }
            }
            foreach (XmlElement linkbaseRef in schema.SelectNodes("xs:annotation/xs:appinfo/link:linkbaseRef", nsm))
            {
                string href = linkbaseRef.GetAttribute("href", XLINK);
                if (LinkbaseFilter == null || LinkbaseFilter(href))
                {
                    string linkbaseName = ResolveHref(file, href);
                    LinkbaseRefs.Add(linkbaseName);
                    // A linkbase already loaded is still recorded above; LoadLinkbase then returns
                    // without reading it again.
                    LoadLinkbase(linkbaseName);
                }
            }
        }

        private void LoadLinkbase(string fullName)
        {
            if (!_loadedFiles.Add(fullName)) { return; }
            XmlDocument doc = ReadFile(fullName);
            TaxonomyFile file = (TaxonomyFile)GenericElement.CreateTaxonomyElementFile(this, Path.GetFileName(fullName), Path.GetDirectoryName(fullName));
            // Deserializes from the parsed XmlDocument, so the file is not read a second time.
            linkbase lb = (linkbase)linkbaseSerializer.Deserialize(new XmlNodeReader(doc));
            // Items is null when the linkbase has no links. Each entry is cast to extendedType,
            // which definitionLink derives from.
            foreach (extendedType extended in lb.Items ?? new object[0])
            {
                Link link = (Link)GenericElement.CreateTaxonomyElement(this, extended, file);
                Links.Add(link);
                IList<Link> roleLinks;
                if (!LinksByRole.TryGetValue(link.Role, out roleLinks))
                {
                    roleLinks = new List<Link>();
                    LinksByRole.Add(link.Role, roleLinks);
                }
                roleLinks.Add(link);
                // Children are created with the link as their parent. Elements the serializer does
                // not map never reach Items.
                foreach (object item in extended.Items ?? new object[0])
                {
                    IElement element = GenericElement.CreateTaxonomyElement(this, item, link);
                    if (element is Parameter parameter)
                    {
                        Parameters.Add(parameter);
                    }
                    if (element is Resource resource)
                    {
                        AddHref(resource);
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at direct GenericElement children whose wrapped ElementObject is a T. Each
        /// result holds that object, its wrapper and its link, in link order and then child order.
        /// </summary>
        public IList<Tuple<T, Tuple<IElement, Link>>> FindElementsOfType<T>(IList<Link> list)
        {
            List<Tuple<T, Tuple<IElement, Link>>> result = new List<Tuple<T, Tuple<IElement, Link>>>();
            foreach (Link link in list)
            {
                foreach (GenericElement element in link.Children.OfType<GenericElement>())
                {
                    if (element.ElementObject is T item)
                    {
                        result.Add(Tuple.Create(item, Tuple.Create((IElement)element, link)));
                    }
                }
            }
            return result;
        }

        public IList<Arc> GetArcByStartLabel(Link genlink, string label)
        {
            // Linear scan of the link's children on every call.
            return genlink.Children.OfType<Arc>().Where(p => p.from == label).ToList();
        }

        public IList<Arc> GetArcByToLabel(Link genlink, string label)
        {
            return genlink.Children.OfType<Arc>().Where(p => p.to == label).ToList();
        }

        public IConcept GetConceptByQname(XmlQualifiedName qname)
        {
            Concept concept;
            return _conceptsByQname.TryGetValue(qname, out concept) ? concept : null;
        }

        /// <summary>
        /// Reads concept labels through 2003 label links and the concept-label arcrole; the other
        /// lookups use the 2008 generic roles.
        /// </summary>
        public IList<string> GetConceptLabelByHref(string href, string lang = "ru", string role = "http://www.xbrl.org/2003/role/label")
        {
            return GetLabelByHref(href, lang, role, "http://www.xbrl.org/2003/role/link", "http://www.xbrl.org/2003/arcrole/concept-label");
        }

        public IList<IHrefElement> GetElementByHref(string href)
        {
            List<IHrefElement> list;
            // Returns a copy, so callers cannot change the index; an unknown href gives an empty
            // list.
            return _elementsByHref.TryGetValue(href, out list) ? new List<IHrefElement>(list) : new List<IHrefElement>();
        }

        /// <summary>
        /// Для локатора - элементы, на которые он ссылается; ресурс - он сам.
        /// </summary>
        public IList<IElement> GetElementByLabel(Link link, string label)
        {
            List<IElement> result = new List<IElement>();
            foreach (ILabeledElement element in GetElementByLabelInsideLink(link, label))
            {
                if (element is Locator locator)
                {
                    // One locator can add several elements when more than one is indexed under its
                    // href.
                    result.AddRange(GetElementByHref(locator.href).OfType<IElement>());
                }
                else
                {
                    result.Add((IElement)element);
                }
            }
            return result;
        }

        public IList<ILabeledElement> GetElementByLabelInsideLink(Link genlink, string label)
        {
            return genlink.Children.OfType<ILabeledElement>().Where(p => p.label == label).ToList();
        }

        public IList<string> GetElementLabelByHref(string href, string lang = "ru", string role = "http://www.xbrl.org/2008/role/label")
        {
            return GetLabelByHref(href, lang, role);
        }

        /// <summary>
        /// Trace: links with linkrole, then their labeled elements whose href matches, then arcs
        /// with the arcrole that start from those labels, then Label elements named by arc.to with
        /// matching role and lang. Texts keep that order and can repeat.
        /// </summary>
        public IList<string> GetLabelByHref(string href, string lang = "ru", string role = "http://www.xbrl.org/2008/role/label", string linkrole = "http://www.xbrl.org/2008/role/link", string arcrole = "http://xbrl.org/arcrole/2008/element-label")
        {
            List<string> result = new List<string>();
            foreach (Link link in GetTaxonomyLinkByRole(linkrole))
            {
                foreach (ILabeledElement element in link.Children.OfType<ILabeledElement>().Where(p => p.href == href))
                {
                    foreach (Arc arc in GetArcByStartLabel(link, element.label).Where(p => p.arcrole == arcrole))
                    {
                        foreach (Label label in GetElementByLabelInsideLink(link, arc.to).OfType<Label>())
                        {
                            if (label.role == role && label.Lang == lang)
                            {
                                result.Add(label.Text);
                            }
                        }
                    }
                }
            }
            return result;
        }

        public IList<Locator> GetLocatorByHref(Link link, string href)
        {
            return link.Children.OfType<Locator>().Where(p => p.href == href).ToList();
        }

        public Parameter GetParameterByQname(XmlQualifiedName qname)
        {
            // Linear search; null when no parameter has this name.
            return Parameters.FirstOrDefault(p => p.Name == qname);
        }

        public IList<Link> GetTaxonomyLinkByRole(string roleUri)
        {
            IList<Link> links;
            // Returns the stored list itself, not a copy; an unknown role gives a new empty list.
            return LinksByRole.TryGetValue(roleUri, out links) ? links : new List<Link>();
        }

        /// <summary>
        /// Строится один раз и затем возвращается тот же объект: Parameter и фабрика контекстов
        /// хранят по нему свои кэши.
        /// </summary>
        public XdmItem GetEmptyInstanceDocument(Processor processor = null)
        {
            // Only the first call builds the document; a processor passed later is ignored.
            if (_emptyInstanceDocument == null)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement xbrl = doc.CreateElement("xbrli", "xbrl", "http://www.xbrl.org/2003/instance");
                doc.AppendChild(xbrl);
                xbrl.SetAttribute("xmlns:link", LINK);
                xbrl.SetAttribute("xmlns:xlink", XLINK);
                xbrl.SetAttribute("xmlns:xbrldi", "http://xbrl.org/2006/xbrldi");
                xbrl.SetAttribute("xmlns:iso4217", "http://www.xbrl.org/2003/iso4217");
                XmlElement schemaRef = doc.CreateElement("link", "schemaRef", LINK);
                schemaRef.SetAttribute("type", XLINK, "simple");
                schemaRef.SetAttribute("href", XLINK, _entryPointUri);
                xbrl.AppendChild(schemaRef);
                // Without a processor, the shared XPath2Processor instance builds the document.
                _emptyInstanceDocument = (processor ?? XPath2Processor.Instance.Processor).NewDocumentBuilder().Build(xbrl);
            }
            return _emptyInstanceDocument;
        }
    }
}
