/*
 * Builds the taxonomy's dimension model once, in the constructor, by walking each DefinitionArc in
 * every definition link. "all" and "notAll" arcs attach a hypercube, obtained through
 * Hypercubes.GetHC, to the primary item that PrimaryItems.GetPI returns. "dimension-default" arcs
 * record a default member for each dimension. Arcs with any other arcrole are ignored. The four
 * collections are created on first access, and Clear empties them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;
namespace XbrlTaxonomyNet.Dimension
{
    public class TaxonomyDimensions
    {
        private DefaultMembersCollection _defaultMembers = null;
        private DimensionMembersCollection _dimensionMembers = null;
        private HCCollections _hypercubes = null;
        private PICollection _primaryItems = null;

        public DefaultMembersCollection DefaultMembers
        {
            get
            {
                return _defaultMembers ?? (_defaultMembers = new DefaultMembersCollection());
            }
        }

        public DimensionMembersCollection DimensionMembers
        {
            get
            {
                return _dimensionMembers ?? (_dimensionMembers = new DimensionMembersCollection());
            }
        }

        public HCCollections Hypercubes
        {
            get
            {
                return _hypercubes ?? (_hypercubes = new HCCollections());
            }
        }

        public PICollection PrimaryItems
        {
            get
            {
                return _primaryItems ?? (_primaryItems = new PICollection());
            }
        }

        /// <summary>
        /// Goes through the getters, so any collection not yet created is created empty before it
        /// is cleared.
        /// </summary>
        public void Clear()
        {
            DefaultMembers.Clear();
            DimensionMembers.Clear();
            Hypercubes.Clear();
            PrimaryItems.Clear();
        }

        public TaxonomyDimensions(ITaxonomyXBRL taxonomy)
        {
            foreach (Link link in taxonomy.Links.Where(p => p.link is definitionLink))
            {
                foreach (IParentChild parentChild in link.Children.Where(p => p is DefinitionArc))
                {
                    DefinitionArc definitionArc = parentChild as DefinitionArc;
                    if (definitionArc != null)
                    {
                        if (definitionArc.arcrole == "http://xbrl.org/int/dim/arcrole/all" ||
                            definitionArc.arcrole == "http://xbrl.org/int/dim/arcrole/notAll")
                        {
                            // isComplete is true only for notAll arcs, and it is passed on to
                            // GetHC.
                            bool isComplete = definitionArc.arcrole == "http://xbrl.org/int/dim/arcrole/notAll";
                            // Goes from label to locator inside this link, then from href to
                            // concept. Only the first element found at each step is used.
                            Locator fromLocator = taxonomy.GetElementByLabelInsideLink(link, definitionArc.from).FirstOrDefault() as Locator;
                            Locator toLocator = taxonomy.GetElementByLabelInsideLink(link, definitionArc.to).FirstOrDefault() as Locator;
                            IConcept priConcept = taxonomy.GetElementByHref(fromLocator.href).FirstOrDefault() as IConcept;
                            IConcept cubeConcept = taxonomy.GetElementByHref(toLocator.href).FirstOrDefault() as IConcept;
                            HypercubeBase hc = null;
                            // The hypercube is read from the first definition link of that role
                            // that has a locator for the cube concept. If no link has one, an
                            // exception naming the cube concept and the role is thrown.
                            if (!String.IsNullOrEmpty(definitionArc.targetRole))
                            {
                                foreach (Link targetLink in taxonomy.GetTaxonomyLinkByRole(definitionArc.targetRole).Where(p => p.link is definitionLink))
                                {
                                    IList<Locator> locators = taxonomy.GetLocatorByHref(targetLink, cubeConcept.href);
                                    if (locators != null && locators.Any())
                                    {
                                        hc = Hypercubes.GetHC(taxonomy, DimensionMembers, DefaultMembers, targetLink, cubeConcept, isComplete, definitionArc.closed);
                                        break;
                                    }
                                }
                                if (hc == null)
                                {
                                    throw new Exception("Не найден куб для концепта " + cubeConcept.Name + " для targetRole = " + definitionArc.targetRole);
                                }
                            }
                            else
                            {
                                // Without a targetRole, the hypercube is read from the same link
                                // as the arc.
                                hc = Hypercubes.GetHC(taxonomy, DimensionMembers, DefaultMembers, link, cubeConcept, isComplete, definitionArc.closed);
                            }
                            // AddHC ignores a hypercube that this primary item already holds.
                            PrimaryItems.GetPI(taxonomy, link, priConcept).AddHC(hc);
                        }
                        else if (definitionArc.arcrole == "http://xbrl.org/int/dim/arcrole/dimension-default")
                        {
                            Locator fromLocator = taxonomy.GetElementByLabelInsideLink(link, definitionArc.from).FirstOrDefault() as Locator;
                            Locator toLocator = taxonomy.GetElementByLabelInsideLink(link, definitionArc.to).FirstOrDefault() as Locator;

                            IConcept dimensionConcept = taxonomy.GetElementByHref(fromLocator.href).FirstOrDefault() as IConcept;
                            IConcept defaultConcept = taxonomy.GetElementByHref(toLocator.href).FirstOrDefault() as IConcept;
                            this.DefaultMembers.AddMember(dimensionConcept.Qname, defaultConcept.Qname);
                        }

                    }
                }
            }
        }
    }
}
