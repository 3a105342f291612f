/*
 * Checks how the sample taxonomy's dimensional model is built, and how primary items and
 * hypercubes accept or reject sets of dimension members. The taxonomy is loaded once into a static
 * field. Most tests reach it through PI, which picks the single definition link of a role and asks
 * the primary-item registry for a concept in it. Members builds the member lists that CheckHC
 * judges. The last test loads a second entry point whose targetRole leads nowhere and expects
 * loading to throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet;
using XbrlTaxonomyNet.Dimension;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The dimensional model of the sample taxonomy: Revenue has the closed report cube (def.xml), whose
    /// Volga member is unusable but Samara below it is usable;
    /// Profit has it open through targetRole plus a notAll cube excluding Kazan, and Cost sits under
    /// Profit (def2.xml).
    /// </summary>
    public class DimensionsTests
    {
        const string Tax = "http://example.com/tax", Dim = "http://example.com/dim";
        static readonly string Store = Path.Combine(AppContext.BaseDirectory, "taxonomy");
        /// <summary>
        /// Loaded once by the static initializer and shared by every test of this class.
        /// </summary>
        static readonly TaxonomyXBRL Taxonomy = Load("http://example.com/tax/ep.xsd");
        static readonly XmlQualifiedName Region = new XmlQualifiedName("RegionAxis", Dim);

        static TaxonomyXBRL Load(string entryPoint)
        {
            TaxonomyXBRL taxonomy = new TaxonomyXBRL();
            taxonomy.LoadEP(Store, entryPoint);
            return taxonomy;
        }

        /// <summary>
        /// Single throws unless the role has exactly one definition link, so a role with a second
        /// definition link would fail every caller.
        /// </summary>
        static PrimaryItem PI(string role, string ns, string name) => Taxonomy.Dimensions.PrimaryItems.GetPI(Taxonomy,
            Taxonomy.GetTaxonomyLinkByRole("http://example.com/role/" + role).Single(p => p.link is definitionLink),
            Taxonomy.GetConceptByQname(new XmlQualifiedName(name, ns)));

        /// <summary>RegionAxis = region (null: left out), the typed ContractAxis when contract, and OtherAxis when other.</summary>
        static List<DimensionMember> Members(string region, bool contract = true, bool other = false)
        {
            List<DimensionMember> members = new List<DimensionMember>();
            // Revenue is a concept in the Tax namespace, not a region, so Members("Revenue") puts
            // a RegionAxis value outside the domain; every other name is taken in the Dim
            // namespace.
            if (region != null) members.Add(new DimensionMember(Region, new XmlQualifiedName(region, region == "Revenue" ? Tax : Dim)));
            // A null member qname marks ContractAxis as the typed dimension, present without an
            // explicit member.
            if (contract) members.Add(new DimensionMember(new XmlQualifiedName("ContractAxis", Dim), null));
            if (other) members.Add(new DimensionMember(new XmlQualifiedName("OtherAxis", Dim), new XmlQualifiedName("Moscow", Dim)));
            return members;
        }

        [Fact]
        public void Build_KeepsDefaultsAndOneInstancePerKey()
        {
            TaxonomyDimensions dimensions = Taxonomy.Dimensions;
            Assert.Equal(new XmlQualifiedName("RegionDomain", Dim), Assert.Single(dimensions.DefaultMembers, p => p.Key == Region).Value);

            PrimaryItem revenue = PI("report", Tax, "Revenue");
            // Asking twice gives the same object, so GetPI hands back the instance it built for
            // that link and concept.
            Assert.Same(revenue, PI("report", Tax, "Revenue"));
            HypercubeBase closed = Assert.Single(revenue.Hypercubes);
            // Rebuilding the closed cube's key, its link and concept with the same two flags,
            // yields the existing instance rather than a second one.
            Assert.Same(closed, dimensions.Hypercubes.GetHC(Taxonomy, dimensions.DimensionMembers, dimensions.DefaultMembers,
                closed.Link, closed.Concept, false, true));

            // Profit's all arc leads by targetRole to the same cube in the report link, but open: another key.
            HypercubeBase open = PI("costs", Tax, "Profit").Hypercubes.Single(p => !p.IsComplete);
            Assert.NotSame(closed, open);
            Assert.Same(closed.Link, open.Link);
            Assert.Equal(closed.Concept.Qname, open.Concept.Qname);
        }

        [Fact]
        public void CheckHC_AllCubeTakesUsableMembersDefaultsAndTypedValues()
        {
            PrimaryItem revenue = PI("report", Tax, "Revenue");
            // Moscow is usable, Samara is usable though it sits under the unusable Volga, and a
            // left-out region falls back to the RegionDomain default, so these pass; the concept
            // Revenue and Volga itself fail.
            Assert.True(revenue.CheckHC(Members("Moscow")));
            Assert.False(revenue.CheckHC(Members("Revenue")));
            Assert.False(revenue.CheckHC(Members("Volga")));
            Assert.True(revenue.CheckHC(Members("Samara")));
            Assert.True(revenue.CheckHC(Members(null)));
            // The closed cube fails when ContractAxis is left out, and also when OtherAxis, a
            // dimension it does not have, is added; Profit's open cube accepts the extra
            // OtherAxis.
            Assert.False(revenue.CheckHC(Members("Moscow", contract: false)));
            Assert.False(revenue.CheckHC(Members("Moscow", other: true)));
            Assert.True(PI("costs", Tax, "Profit").CheckHC(Members("Moscow", other: true)));
        }

        [Fact]
        public void CheckHC_NotAllCubeExcludesAndChildInheritsParentCubes()
        {
            PrimaryItem profit = PI("costs", Tax, "Profit");
            // Of Profit's two cubes, the notAll one is the one reporting IsComplete.
            HypercubeBase notAll = profit.Hypercubes.Single(p => p.IsComplete);
            Assert.False(notAll.CheckHC(Members("Kazan")));
            Assert.True(notAll.CheckHC(Members("Moscow")));
            // One failing notAll cube is enough to reject the primary item as a whole.
            Assert.False(profit.CheckHC(Members("Kazan")));
            // The default RegionDomain stands for a left-out region; it is outside the notAll cube's domain.
            Assert.True(notAll.CheckHC(Members(null)));
            Assert.True(profit.CheckHC(Members(null)));

            PrimaryItem cost = PI("costs", Dim, "Cost");
            Assert.Same(profit, cost.Parent);
            Assert.Empty(cost.Hypercubes);
            // Cost declares no cube of its own, and its effective cubes are Profit's, so it
            // accepts and rejects the same regions.
            Assert.Equal(profit.Hypercubes, cost.EffectiveHypercubes);
            Assert.False(cost.CheckHC(Members("Kazan")));
            Assert.True(cost.CheckHC(Members("Moscow")));
        }

        [Fact]
        public void LoadEP_StopsWhenTargetRoleLeadsToNoLinkWithTheCube()
        {
            // Loading throws a plain Exception, and the message, in Russian, names the cube
            // concept ExcludedHypercube and the unresolved targetRole.
            Exception e = Assert.Throws<Exception>(() => Load("http://example.com/tax/ep-broken.xsd"));
            Assert.Equal("Не найден куб для концепта ExcludedHypercube для targetRole = http://example.com/role/missing", e.Message);
        }
    }
}
