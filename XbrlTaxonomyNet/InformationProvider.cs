/*
 * Gives XPath expressions and table-rendering code the data they need from a loaded taxonomy. It
 * provides an empty instance document, evaluated taxonomy parameters as expression variables, and
 * lazily created expression and context factories. GetOpenAspects turns an aspect name into
 * candidate aspect nodes: a typed dimension yields one sample node, and an explicit dimension
 * yields one node per domain member found in definition links. ListTables lists table roles with
 * readable captions. Taxonomy must be set before any member that reads it is used.
 */
using Saxon.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet.Aspect;
using XbrlTaxonomyNet.XML.xbrl_org_2014_table;
using XPath2ExpressionNet;
using tabletype = XbrlTaxonomyNet.XML.xbrl_org_2014_table.tabletype;

namespace XbrlTaxonomyNet
{
    /// <summary>
    /// Most members are virtual and the caches are protected, so subclasses can replace how
    /// parameters, tables and factories are built.
    /// </summary>
    public class InformationProvider : IInformationProvider
    {
        /// <summary>
        /// Параметры
        /// </summary>

        protected List<IExpressionVariable> _parameters;
        private Processor _processor;

  /// <summary>
  /// Таксономия XBRL
  /// </summary>
  public ITaxonomyXBRL Taxonomy { get; set; }

        public virtual XdmItem InstanceDocument
        {
            get
            {
                // Each read asks the taxonomy again. Parameter stores values keyed by the item
                // returned here, so those values are found only when later reads return an equal
                // item.
                return Taxonomy.GetEmptyInstanceDocument(this.Processor);

            }
        }
        /// <summary>
        /// Обновляет параметры
        /// </summary>
        public void RefreshParameters() {
            // Stored values are cleared only for this provider's instance document. Dropping
            // _parameters then makes the next read of Parameters evaluate every value again.
            foreach (Parameter par in Taxonomy.Parameters) {
                par.ClearValue(this);
            }
            _parameters = null;
        }
        /// <summary>
        /// Параметры
        /// </summary>
        public virtual List<IExpressionVariable>  Parameters {
            get {
                // Built once and reused until RefreshParameters runs. Each taxonomy parameter
                // becomes a variable named by its qualified name, with the value it gives for this
                // provider.
                if (_parameters == null) {
                    _parameters = new List<IExpressionVariable>();
                    foreach (Parameter par in Taxonomy.Parameters)
                    {                        
                        _parameters.Add(new XPath2ExpressionVariable(par.Name, par.GetValue(this), false));                       
                    }
                }
                return _parameters;
            }
        }
        /// <summary>
        /// Искать открытые аспекты
        /// </summary>
        /// <param name="aspectName">Имя аспекта</param>
        public virtual List<TupleOpenAspectNode> GetOpenAspects(string aspectName, IParentChild parentNode)
        {
            // These three aspect names are rejected with NotImplementedException before any
            // taxonomy lookup happens.
            if (aspectName == "concept"|| aspectName == "entityIdentifier"|| aspectName == "unit")
            {
                throw new NotImplementedException("Не поддерживается " + aspectName);
            }
            // A period aspect returns two fixed nodes, one duration and one instant, each keyed by
            // a new GUID; the taxonomy is not consulted.
            if(aspectName == "period")
            {
                return new List<TupleOpenAspectNode>() { 
                    new TupleOpenAspectNode(new AspectPeriod(this, new AspectPeriodDuration(this, "2018-01-01", "2018-12-31"),null), Guid.NewGuid().ToString()),
                    new TupleOpenAspectNode(new AspectPeriod(this, new AspectPeriodInstant(this,"2017-12-31"), null), Guid.NewGuid().ToString()),
                };
       

            }
            // Everything before the last colon is used as the namespace string as it stands, and
            // no prefix is resolved. For example, "a:b:c" gives local name "c" and namespace
            // "a:b". A name with no colon gets an empty namespace.
            Func<string, XmlQualifiedName> GetQname = (string aspectNameString) =>
            {
                XmlQualifiedName qname = null;
                if (aspectNameString.Contains(":"))
                {
                    string[] prefUri = aspectNameString.Split(':');
                    string concept = prefUri[prefUri.Length - 1];
                    string ns = aspectNameString.Substring(0, aspectNameString.Length - concept.Length - 1);
                    qname = new XmlQualifiedName(concept, ns);

                }
                else
                {
                    qname = new XmlQualifiedName(aspectNameString);
                }

                return qname;
            };
            XmlQualifiedName dimQname = GetQname(aspectName);
            IConcept aspectConcept = Taxonomy.GetConceptByQname(dimQname);

            // A concept with a typed domain reference is handled as a typed dimension and returns
            // here, so the definition-link search below runs only for explicit dimensions.
            if(aspectConcept.TypedDomainRef != null && !aspectConcept.TypedDomainRef.Equals( string.Empty ))
            {

                List<TupleOpenAspectNode> domainResult = new List<TupleOpenAspectNode>();
                var d = new XmlDocument();

                // Of the elements found at the domain reference, the first Concept supplies the
                // element name for the sample value.
                var domainElements =     Taxonomy.GetElementByHref(aspectConcept.TypedDomainRef);
                XmlQualifiedName domainName = null;
                foreach(var el in domainElements)
                {
                    if (el is Concept domainConcept) {

                        domainName = domainConcept.Qname; break;
                    }
                }
                // A typed dimension whose domain resolves to no concept cannot build a sample, so
                // it fails with an exception.
                if(domainName == null)
                {
                    throw new Exception( "Не найдено имя элемента для домена " + aspectConcept.TypedDomainRef );
                }
                // The sample is an element with the domain's name and the text "test". It is
                // wrapped in a single typed-dimension node with a new GUID.
                XmlElement sampleValue = d.CreateElement( domainName.Name, domainName.Namespace);
                sampleValue.AppendChild(d.CreateTextNode("test"));

                domainResult.Add(new TupleOpenAspectNode(new AspectTypedDimension(this, dimQname, false, sampleValue, null, parentNode), Guid.NewGuid().ToString()));
                return domainResult;
            }


            List<TupleOpenAspectNode> result = new List<TupleOpenAspectNode>();

            bool stopSearch = false;

            // Each role is searched through its definition links for locators that point at the
            // dimension concept. A role may list several links, and only those whose raw link is a
            // 2003 definitionLink are kept.
            foreach (var link in Taxonomy.LinksByRole)
            {
                foreach (Link defLink in Taxonomy.GetTaxonomyLinkByRole(link.Key).Where(p => p.link is XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase.definitionLink))
                {
                    IList<Locator> locs = Taxonomy.GetLocatorByHref(defLink, aspectConcept.href);
                    if (locs.Any())
                    {
                        foreach (Locator loc in locs)
                        {
                            Link curLink = defLink;
                            // When a hypercube-dimension arc ends at this locator and carries a
                            // targetRole, the domain is looked up in the first definition link of
                            // that target role. If that role has no definition link, the current
                            // link is used.
                            DefinitionArc targ = curLink.Children.OfType<DefinitionArc>().Where(p =>
                                p.arcrole == "http://xbrl.org/int/dim/arcrole/hypercube-dimension" && p.to == loc.label && !string.IsNullOrEmpty(p.targetRole)).FirstOrDefault();
                            if (targ != null)
                            {
                                curLink = Taxonomy.GetTaxonomyLinkByRole(targ.targetRole).Where(p => p.link is XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase.definitionLink).FirstOrDefault() ?? defLink;
                            }

                            // Dimension-domain arcs leaving the dimension locator lead to the
                            // domain locators.
                            IList<Arc> doms = Taxonomy.GetArcByStartLabel(curLink, loc.label);
                            if (doms != null && doms.Any())
                            {
                                foreach (Arc domainArc in doms.Where(p => p.arcrole == "http://xbrl.org/int/dim/arcrole/dimension-domain"))
                                {
                                    foreach (ILabeledElement dim in Taxonomy.GetElementByLabelInsideLink(curLink, domainArc.to))
                                    {
                                        // Only locators count as domains. Reaching one sets
                                        // stopSearch, but the loops over domains for this locator
                                        // still run to the end.
                                        if (dim is Locator dimLoc)
                                        {
                                            var domains = Taxonomy.GetArcByStartLabel(curLink, dimLoc.label);
                                            if (domains != null && domains.Any())
                                            {
                                                // Only members one domain-member arc below the
                                                // domain are listed, and each Concept found becomes
                                                // a node tagged with the link's role.
                                                foreach (Arc memberArc in domains.Where(p => p.arcrole == "http://xbrl.org/int/dim/arcrole/domain-member"))
                                                {
                                                    foreach (IElement member in Taxonomy.GetElementByLabel(curLink, memberArc.to))
                                                    {
                                                        if (member is Concept conceptMember)
                                                        {
                                                            result.Add(new TupleOpenAspectNode(new AspectExplicitDimension(this, dimQname, false, conceptMember.Qname, null, parentNode, curLink.Role), Guid.NewGuid().ToString()));
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A domain with no outgoing arcs is itself offered
                                                // as the only member, resolved through its href to a
                                                // concept.
                                                foreach (IHrefElement href in Taxonomy.GetElementByHref(dimLoc.href))
                                                {
                                                    if (href is Concept conceptM)
                                                    {
                                                        result.Add(new TupleOpenAspectNode(new AspectExplicitDimension(this, dimQname, false, conceptM.Qname, null, parentNode, curLink.Role), Guid.NewGuid().ToString()));
                                                    }
                                                }
                                            }
                                            //Выходим из всех циклов

                                            stopSearch = true;
                                        }
                                    }

                                }
                            }
 

                            // These three checks end the loops over locators, links and roles
                            // after the first locator that yielded a domain. Later roles are not
                            // searched, so the result holds members from one place in the
                            // taxonomy.
                            if (stopSearch) { break; }
                        }

                    }

                    if (stopSearch) { break; }
                }


                if (stopSearch) { break; }
            }

            return result;

        }
        /// <summary>
        /// Выполняет выражение xpath
        /// </summary>
        /// <param name="expression">Выражение</param>
        /// <returns>Результат</returns>
        public virtual string EvaluateExpression(string expression)
        {
            // The expression is built with an empty base URI and evaluated as a string against the
            // instance document, with every taxonomy parameter in scope.
            return ExpressionFactory.GetExpression(expression, "").EvaluateExpression<string>(ExpressionContextFactory.GetExpressionContext(InstanceDocument), this.Parameters);
        }
        /// <summary>
        /// Список таблиц
        /// </summary>
        protected List<Tuple<string, string>> _listTables = null;

        public virtual IList<Tuple<String, String>> ListTables 
        {
            get
            {
                // The list is built on the first read and returned unchanged afterwards;
                // RefreshParameters does not reset it.
                if (_listTables != null) { return _listTables; }

                List<Tuple<String, String>> tables = new List<Tuple<String, String>>();



                // Each item pairs a table resource with its wrapper element and the link that
                // holds it. Only tables whose wrapper exposes an href are listed.
                foreach (Tuple<tabletype, Tuple<IElement, Link>> tTable in Taxonomy.FindElementsOfType<XbrlTaxonomyNet.XML.xbrl_org_2014_table.tabletype>(Taxonomy.Links))
                {
                    if (tTable.Item2.Item1 is IHrefElement hrefTableElement)
                    {
                        // The caption is chosen in order: the first element label for the table's
                        // href, then the definition of the link's role type, then the role URI
                        // joined by "#" to the table id.
                        var labs = Taxonomy.GetElementLabelByHref(hrefTableElement.href)?.FirstOrDefault();

                        var roleUri = tTable.Item2.Item2.Role;
                        if (labs == null && Taxonomy.SchemaRoleTypes.TryGetValue(roleUri, out var sch))
                        {
                            labs = sch.definition;
                        }
                        tables.Add(new Tuple<String, String>(roleUri, (labs != null ? labs : roleUri + "#" + tTable.Item1.id)));
                    }



                }

                
                // Sorting by caption and then by role URI gives a stable order when two tables
                // share a caption.
                _listTables = tables.OrderBy(p => p.Item2).ThenBy(p => p.Item1).ToList();

                return _listTables;
            }
        }
        /// <summary>
        /// "Фабрика" xpath выражений
        /// </summary>
        protected IExpressionFactory _expressionFactory;
        /// <summary>
        /// "Фабрика" контекста для выполнения выражений xpath
        /// </summary>
        protected IExpressionContextFactory _expressionContextFactory;
        /// <summary>
        /// "Фабрика" xpath выражений
        /// </summary>
        public virtual IExpressionFactory ExpressionFactory
        {
            get
            {
                if (_expressionFactory == null)
                {
                    // The namespaces come from the taxonomy, so prefixes used in taxonomy
                    // expressions resolve when they are compiled.
                    _expressionFactory = new XPath2ExpressionFactory(null);
                    _expressionFactory.Namespaces = this.Taxonomy.NamespaceManager;
                }
                return _expressionFactory;
            }
        }
        /// <summary>
        /// "Фабрика" контекста для выполнения выражений xpath
        /// </summary>
        public virtual IExpressionContextFactory ExpressionContextFactory
        {
            get
            {
                if (_expressionContextFactory == null)
                {
                    // Created on first use and then reused for every evaluation.
                    _expressionContextFactory = new XPath2ExpressionContextFactory(null);

                }
                return _expressionContextFactory;
            }
        }
        /// <summary>
        /// XPath процесссор
        /// </summary>
        public Processor Processor { get { return XPath2Processor.Instance.Processor; } }


       


    }
}
