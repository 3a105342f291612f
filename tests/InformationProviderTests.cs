/*
 * Exercises InformationProvider over the sample taxonomy: parameter evaluation, expression
 * evaluation, table listing, open aspects, and building aspects from formula XML. Tests that only
 * read share the static Provider. Tests that change parameters or role types build their own
 * through NewProvider, so the shared one keeps its defaults. Create deserializes an aspect element
 * with XmlSerializer into the matching formula type and hands it to Aspect.Create. Values and
 * Labels then flatten the result into strings to compare.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using XbrlTaxonomyNet;
using XbrlTaxonomyNet.Aspect;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;
using XPath2ExpressionNet;
using Xunit;

namespace Tests
{
    /// <summary>
    /// InformationProvider and the aspects over the sample taxonomy (example/taxonomy, copied to the test output).
    /// </summary>
    public class InformationProviderTests
    {
        const string Dim = "http://example.com/dim";
        /// <summary>
        /// Namespace declarations spliced into every aspect snippet, so the prefixes formula, dim
        /// and ex resolve both during deserialization and in the qnames and expressions inside.
        /// </summary>
        const string F = "xmlns:formula='http://xbrl.org/2008/formula' xmlns:dim='http://example.com/dim' xmlns:ex='http://example.com/tax'";
        static readonly InformationProvider Provider = NewProvider();

        static InformationProvider NewProvider()
        {
            TaxonomyXBRL taxonomy = new TaxonomyXBRL();
            taxonomy.LoadEP(Path.Combine(AppContext.BaseDirectory, "taxonomy"), "http://example.com/tax/ep.xsd");
            return new InformationProvider { Taxonomy = taxonomy };
        }

        /// <summary>
        /// Renders each parameter as name=value through its XPath2 string form, in the order
        /// Parameters gives them.
        /// </summary>
        static string[] Parameters(InformationProvider provider) =>
            provider.Parameters.Select(p => p.Name.Name + "=" + new XPath2Value(p.GetXdmValue()).GetString()).ToArray();

        /// <summary>
        /// The third argument to Aspect.Create is null in every call here.
        /// </summary>
        static Aspect Create<T>(string xml) where T : abstractaspecttype =>
            Aspect.Create(Provider, (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml)), null);

        /// <summary>
        /// An element value shows as localName:innerText, so a period's instant becomes
        /// instant:2024-12-31; any other node shows its Value.
        /// </summary>
        static string[] Values(Aspect aspect) => aspect.Value.Select(p => p is XmlElement ? p.LocalName + ":" + p.InnerText : p.Value).ToArray();

        [Fact]
        public void Parameters_EvaluateEachSelectWithTheOtherParametersAndRefreshEvaluatesAgain()
        {
            // A fresh provider, since setting a parameter on the shared one would change what the
            // other tests see.
            InformationProvider provider = NewProvider();
            provider.Taxonomy.GetParameterByQname(new XmlQualifiedName("periodEnd", "http://parameters"))
                .SetValue(new XPath2Value(new DateTime(2030, 6, 30)), provider);
            Assert.Equal(new[] { "periodEnd=2030-06-30", "reportYear=2030", "site=http://example.com/2030" }, Parameters(provider));

            provider.RefreshParameters();
            // Refreshing evaluates every select again, so periodEnd returns to 2024-12-31 and the
            // dependent values return to 2024.
            Assert.Equal(new[] { "periodEnd=2024-12-31", "reportYear=2024", "site=http://example.com/2024" }, Parameters(provider));
        }

        [Fact]
        public void EvaluateExpression_BindsParametersAndReadsABareDate()
        {
            // With the default reportYear 2024, 2024 + 1 gives 2025.
            Assert.Equal("2025", Provider.EvaluateExpression("$par:reportYear + 1"));
            // Read as XPath arithmetic, 2018-01-01 would give 2016; the provider returns the date
            // text unchanged instead.
            Assert.Equal("2018-01-01", Provider.EvaluateExpression("2018-01-01"));
        }

        [Fact]
        public void ListTables_TitlesFromLabelRoleDefinitionOrRoleAndIdSortedByTitle()
        {
            Assert.Equal(new[] { "http://example.com/role/tableA Таблица выручки", "http://example.com/role/tableB Таблица договоров" },
                Provider.ListTables.Select(p => p.Item1 + " " + p.Item2));

            InformationProvider provider = NewProvider();
            // Without its role type, tableB loses its title and falls back to the role URI, then
            // #, then the id tB, which sorts ahead of the remaining title.
            provider.Taxonomy.SchemaRoleTypes.Remove("http://example.com/role/tableB");
            Assert.Equal(new[] { "http://example.com/role/tableB#tB", "Таблица выручки" }, provider.ListTables.Select(p => p.Item2));
        }

        [Fact]
        public void GetOpenAspects_GivesPeriodsTypedValueAndDomainMembers()
        {
            // Periods come back as labels: a duration as start - end, and an instant as its date.
            Assert.Equal(new[] { "2018-01-01 - 2018-12-31", "2017-12-31" }, Provider.GetOpenAspects("period", null).Select(p => p.Item1.Labels.Single()));

            AspectTypedDimension typed = Assert.IsType<AspectTypedDimension>(Assert.Single(Provider.GetOpenAspects(Dim + ":ContractAxis", null)).Item1);
            Assert.Equal(new XmlQualifiedName("ContractAxis", Dim), typed.Dimension);
            XmlNode value = Assert.Single(typed.Value);
            Assert.Equal(Dim, value.NamespaceURI);
            Assert.Equal(new[] { "ContractId:test" }, Values(typed));

            // The explicit RegionAxis yields its domain members in this order.
            Assert.Equal(new[] { Dim + ":Moscow", Dim + ":Kazan", Dim + ":Volga" },
                Provider.GetOpenAspects(Dim + ":RegionAxis", null).Select(p => ((AspectExplicitDimension)p.Item1).QnameModel.Qname.ToString()));
            // The hypercube-dimension arc of SegmentAxis has a targetRole: its link gives Kazan, the arc's own link Moscow.
            AspectExplicitDimension segment = (AspectExplicitDimension)Assert.Single(Provider.GetOpenAspects("http://example.com/tax:SegmentAxis", null)).Item1;
            Assert.Equal(new XmlQualifiedName("Kazan", Dim), segment.QnameModel.Qname);
            Assert.Equal("http://example.com/role/segmentMembers", segment.TargetRole);

            // Open aspects for concept, unit or entity identifier are not supported and throw.
            foreach (string name in new[] { "concept", "unit", "entityIdentifier" })
            {
                Assert.Throws<NotImplementedException>(() => Provider.GetOpenAspects(name, null));
            }
        }

        [Fact]
        public void Create_ConceptEntityIdentifierAndPeriods()
        {
            Aspect concept = Assert.IsType<AspectConcept>(Create<aspectsAbstractaspectConcept>($"<formula:concept {F}><formula:qname>ex:Revenue</formula:qname></formula:concept>"));
            Assert.Equal(new[] { "http://example.com/tax:Revenue" }, Values(concept));
            Assert.Equal(new[] { "Выручка" }, concept.Labels);

            // The value attribute comes back as written, quotes included, and is not evaluated to
            // 123.
            Aspect identifier = Assert.IsType<AspectEntityIdentifier>(Create<aspectsAbstractaspectEntityIdentifier>($"<formula:entityIdentifier {F} value=\"'123'\"/>"));
            Assert.Equal(new[] { "'123'" }, Values(identifier));

            // The instant's expression is evaluated with the parameters bound, giving the default
            // periodEnd.
            Aspect instant = Assert.IsType<AspectPeriod>(Create<aspectsAbstractaspectPeriod>($"<formula:period {F}><formula:instant value='$par:periodEnd'/></formula:period>"));
            Assert.Equal(new[] { "instant:2024-12-31" }, Values(instant));
            Assert.Equal(new[] { "2024-12-31" }, instant.Labels);

            // A bare date and an xs:date call both yield dates, and the label joins them with " -
            // ".
            Aspect duration = Create<aspectsAbstractaspectPeriod>($"<formula:period {F}><formula:duration start='2024-01-01' end=\"xs:date('2024-03-31')\"/></formula:period>");
            Assert.Equal(new[] { "startDate:2024-01-01", "endDate:2024-03-31" }, Values(duration));
            Assert.Equal(new[] { "2024-01-01 - 2024-03-31" }, duration.Labels);

            // Forever has no text, so its value renders with nothing after the colon, and its
            // label is the word forever.
            Aspect forever = Create<aspectsAbstractaspectPeriod>($"<formula:period {F}><formula:forever/></formula:period>");
            Assert.Equal(new[] { "forever:" }, Values(forever));
            Assert.Equal(new[] { "forever" }, forever.Labels);
        }

        [Fact]
        public void Create_UnitMultipliesAndThrowsOnDivideBy()
        {
            // The measure expression is evaluated, so concat builds iso4217:RUB inside an xbrli
            // unit element.
            Aspect unit = Assert.IsType<AspectUnit>(Create<aspectsAbstractaspectUnit>($"<formula:unit {F}><formula:multiplyBy measure=\"concat('iso4217:', 'RUB')\"/></formula:unit>"));
            Assert.Equal("<unit xmlns=\"http://www.xbrl.org/2003/instance\"><measure>iso4217:RUB</measure></unit>", Assert.Single(unit.Value).OuterXml);
            Assert.Equal(new[] { "iso4217:RUB" }, unit.Labels);

            // A divideBy measure is not supported and throws.
            Assert.Throws<NotImplementedException>(() => Create<aspectsAbstractaspectUnit>(
                $"<formula:unit {F}><formula:multiplyBy measure=\"'iso4217:RUB'\"/><formula:divideBy measure=\"'xbrli:shares'\"/></formula:unit>"));
        }

        [Fact]
        public void Create_ExplicitAndTypedDimensionsWithAValueOrOmitted()
        {
            Aspect member = Assert.IsType<AspectExplicitDimension>(Create<explicitDimension>(
                $"<formula:explicitDimension {F} dimension='dim:RegionAxis'><formula:member><formula:qname>dim:Moscow</formula:qname></formula:member></formula:explicitDimension>"));
            Assert.Equal(new[] { Dim + ":Moscow" }, Values(member));
            // The label joins the dimension's label and the member's label.
            Assert.Equal(new[] { "Регион - Москва" }, member.Labels);

            Aspect omitted = Assert.IsType<AspectExplicitDimension>(Create<explicitDimension>($"<formula:explicitDimension {F} dimension='dim:RegionAxis'><formula:omit/></formula:explicitDimension>"));
            // Omitting the member and giving none at all both leave Value null, and the label is
            // the dimension's alone.
            Assert.Null(omitted.Value);
            Assert.Equal(new[] { "Регион" }, omitted.Labels);
            Aspect open = Create<explicitDimension>($"<formula:explicitDimension {F} dimension='dim:RegionAxis'/>");
            Assert.Null(open.Value);
            Assert.Equal(new[] { "Регион" }, open.Labels);

            Aspect typed = Assert.IsType<AspectTypedDimension>(Create<typedDimension>(
                $"<formula:typedDimension {F} dimension='dim:ContractAxis'><formula:value><dim:ContractId>C-1</dim:ContractId></formula:value></formula:typedDimension>"));
            Assert.Equal(new[] { "ContractId:C-1" }, Values(typed));
            Assert.Equal(new[] { "Договор - C-1" }, typed.Labels);
            // A value given through an xpath, or an empty ContractId, gets only the dimension
            // label.
            Assert.Equal(new[] { "Договор" }, Create<typedDimension>($"<formula:typedDimension {F} dimension='dim:ContractAxis'><formula:xpath>'C-1'</formula:xpath></formula:typedDimension>").Labels);
            Assert.Equal(new[] { "Договор" }, Create<typedDimension>($"<formula:typedDimension {F} dimension='dim:ContractAxis'><formula:value><dim:ContractId/></formula:value></formula:typedDimension>").Labels);

            Aspect typedOmitted = Assert.IsType<AspectTypedDimension>(Create<typedDimension>($"<formula:typedDimension {F} dimension='dim:ContractAxis'><formula:omit/></formula:typedDimension>"));
            Assert.Null(typedOmitted.Value);
            Assert.Equal(new[] { "Договор" }, typedOmitted.Labels);
        }
    }
}
