using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;
using XbrlTaxonomyNet.XML.xbrl_org_2014_table;
using XPath2ExpressionNet;
using Xunit;

namespace Tests
{
    /// <summary>
    /// TaxonomyXBRL loaded from the sample taxonomy (example/taxonomy, copied to the test output).
    /// </summary>
    public class TaxonomyXBRLTests
    {
        const string EntryPoint = "http://example.com/tax/ep.xsd";
        const string Report = "http://example.com/role/report";
        static readonly string Store = Path.Combine(AppContext.BaseDirectory, "taxonomy");
        static readonly string Dir = Path.Combine(Store, "example.com", "tax");
        /// <summary>
        /// Static, so the sample is parsed once and shared by the tests that only query it.
        /// </summary>
        static readonly TaxonomyXBRL Tax = Load();

        static TaxonomyXBRL Load(FilterDelegate linkbaseFilter = null)
        {
            // A null filter keeps every linkbase; a filter returns false for a referenced href, as
            // written in the schema, to skip it.
            TaxonomyXBRL taxonomy = new TaxonomyXBRL { LinkbaseFilter = linkbaseFilter };
            taxonomy.LoadEP(Store, EntryPoint);
            return taxonomy;
        }

        /// <summary>
        /// For example, Href("ep.xsd", "ex_Revenue") gives &lt;Dir&gt;/ep.xsd#ex_Revenue, the form
        /// the taxonomy uses for element hrefs.
        /// </summary>
        static string Href(string file, string id) => Path.Combine(Dir, file) + "#" + id;

        /// <summary>
        /// The report role carries a presentation link and a definition link, and Single throws
        /// unless exactly one of them is a definitionLink.
        /// </summary>
        static Link DefinitionLink => Tax.GetTaxonomyLinkByRole(Report).Single(p => p.link is definitionLink);

        /// <summary>
        /// Records each path LoadEP asks for, in order, then opens the real file.
        /// </summary>
        class RecordingProvider : ITaxonomyFileProviderFactory
        {
            public List<string> Opened = new List<string>();
            public Stream OpenFile(string fileName) { Opened.Add(fileName); return File.OpenRead(fileName); }
        }

        [Fact]
        public void LoadEP_ReadsTheFilesReachedFromTheEntryPoint()
        {
            Assert.Equal(14, Tax.Concepts.Count);
            Assert.Equal("Таблица договоров", Tax.SchemaRoleTypes["http://example.com/role/tableB"].definition);
            Assert.Equal(new[] { "link:presentationLink", "link:definitionLink" }, Tax.SchemaRoleTypes[Report].usedOn);
            Assert.Equal(2, Tax.GetTaxonomyLinkByRole(Report).Count);
            Assert.Equal(9, Tax.Links.Count);
            // LinkbaseRefs lists resolved linkbase paths in reference order; dim.xsd is a schema,
            // so it is opened but not listed here.
            Assert.Equal(new[] { "lab.xml", "pre.xml", "def.xml", "def2.xml", "gen.xml", "segment.xml" }.Select(p => Path.Combine(Dir, p)), Tax.LinkbaseRefs);
            Assert.Equal("http://example.com/dim", Tax.NamespaceManager.LookupNamespace("dim"));
            Assert.Equal("http://parameters", Tax.NamespaceManager.LookupNamespace("par"));
            Assert.Equal(Href("dim.xsd", "dim_ContractId"), Tax.GetConceptByQname(new XmlQualifiedName("ContractAxis", "http://example.com/dim")).TypedDomainRef);
        }

        [Fact]
        public void LoadEP_FiltersLinkbasesFailsOutsideTheStoreAndUsesTheGivenProvider()
        {
            // Dropping lab.xml leaves 5 of the 6 linkbases and no link under the standard label
            // role, so that role's links come only from lab.xml.
            TaxonomyXBRL filtered = Load(href => href != "lab.xml");
            Assert.Equal(5, filtered.LinkbaseRefs.Count);
            Assert.Empty(filtered.GetTaxonomyLinkByRole("http://www.xbrl.org/2003/role/link"));

            // An entry point with no file under the store fails with an IOException-derived error
            // instead of loading an empty taxonomy.
            Assert.ThrowsAny<IOException>(() => new TaxonomyXBRL().LoadEP(Store, "http://example.com/tax/missing.xsd"));

            RecordingProvider provider = new RecordingProvider();
            new TaxonomyXBRL().LoadEP(Store, EntryPoint, provider);
            // Files open in this order: the entry schema, the imported dim.xsd, then the linkbases
            // in reference order.
            Assert.Equal(new[] { "ep.xsd", "dim.xsd", "lab.xml", "pre.xml", "def.xml", "def2.xml", "gen.xml", "segment.xml" }.Select(p => Path.Combine(Dir, p)), provider.Opened);
        }

        [Fact]
        public void Queries_FindConceptsElementsLocatorsArcsAndParameters()
        {
            IConcept revenue = Tax.GetConceptByQname(new XmlQualifiedName("Revenue", "http://example.com/tax"));
            Assert.Equal(Href("ep.xsd", "ex_Revenue"), revenue.href);
            // Lookup matches the namespace as well as the local name, so the same name in the dim
            // namespace gives null.
            Assert.Null(Tax.GetConceptByQname(new XmlQualifiedName("Revenue", "http://example.com/dim")));
            Assert.Same(revenue, Assert.Single(Tax.GetElementByHref(revenue.href)));
            Assert.Equal("tA", Assert.IsType<Resource>(Assert.Single(Tax.GetElementByHref(Href("gen.xml", "tA")))).id);

            // GetElementByLabelInsideLink returns the link's own locator, while GetElementByLabel
            // follows it to the concept it points at.
            Assert.IsType<Locator>(Assert.Single(Tax.GetElementByLabelInsideLink(DefinitionLink, "Moscow")));
            Assert.Equal("Moscow", Assert.IsType<Concept>(Assert.Single(Tax.GetElementByLabel(DefinitionLink, "Moscow"))).Name);
            Assert.Equal("RegionAxis", Assert.Single(Tax.GetLocatorByHref(DefinitionLink, Href("dim.xsd", "dim_RegionAxis"))).label);
            Assert.Equal(new[] { "Moscow", "Kazan", "Volga" }, Tax.GetArcByStartLabel(DefinitionLink, "RegionDomain").Select(p => p.to));
            // RegionDomain is the target of two arcs, one dimension-domain and one
            // dimension-default.
            Assert.Equal(new[] { "http://xbrl.org/int/dim/arcrole/dimension-domain", "http://xbrl.org/int/dim/arcrole/dimension-default" },
                Tax.GetArcByToLabel(DefinitionLink, "RegionDomain").Select(p => p.arcrole));
            // An unknown role gives an empty list, not null.
            Assert.Empty(Tax.GetTaxonomyLinkByRole("http://example.com/role/none"));

            Assert.Equal("year-from-date($par:periodEnd)", Tax.GetParameterByQname(new XmlQualifiedName("reportYear", "http://parameters")).Select);
            // Each result pairs an element with a tuple whose second item is the link that
            // contains it, so each table resource is reported with its link's role.
            Assert.Equal(new[] { "tA http://example.com/role/tableA", "tB http://example.com/role/tableB" },
                Tax.FindElementsOfType<tabletype>(Tax.Links).Select(p => p.Item1.id + " " + p.Item2.Item2.Role));
        }

        [Fact]
        public void Labels_ComeByLanguageFromConceptAndGenericLabelLinks()
        {
            // Without a language the Russian label is returned; passing "en" returns the English
            // one.
            Assert.Equal(new[] { "Выручка" }, Tax.GetConceptLabelByHref(Href("ep.xsd", "ex_Revenue")));
            Assert.Equal(new[] { "Revenue" }, Tax.GetConceptLabelByHref(Href("ep.xsd", "ex_Revenue"), "en"));
            Assert.Equal(new[] { "Таблица выручки" }, Tax.GetElementLabelByHref(Href("gen.xml", "tA")));
            // A language with no generic label, or a resource with no label at all (tB), gives an
            // empty sequence instead of an error.
            Assert.Empty(Tax.GetElementLabelByHref(Href("gen.xml", "tA"), "en"));
            Assert.Empty(Tax.GetElementLabelByHref(Href("gen.xml", "tB")));
        }

        [Fact]
        public void GetEmptyInstanceDocument_GivesOneItemHoldingTheSchemaRef()
        {
            Saxon.Api.XdmItem doc = Tax.GetEmptyInstanceDocument();
            // The empty instance is built once, and later calls return the same item.
            Assert.Same(doc, Tax.GetEmptyInstanceDocument());
            XPath2ExpressionFactory factory = new XPath2ExpressionFactory { Namespaces = Tax.NamespaceManager };
            // The schemaRef href is the entry point URL as loaded, not the local file path.
            Assert.Equal(EntryPoint, factory.GetExpression("string(/xbrli:xbrl/link:schemaRef/@xlink:href)")
                .EvaluateExpression<string>(new XPath2ExpressionContextFactory().GetExpressionContext(doc)));
        }
    }
}
