/*
 * Models a node in the domain-member tree of primary items read from definition links. The
 * constructor reads its children right away by following domain-member arcs. Each arc's target
 * node comes from PICollection.GetPI, in the same link or in definition links of the arc's
 * targetRole. AddHC attaches hypercubes to a node. EffectiveHypercubes combines these with those
 * of every PrimaryItem ancestor, and CheckHC passes only if the given members satisfy all of them.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;

namespace XbrlTaxonomyNet.Dimension
{
    public class PrimaryItem : IParentChild
    {
        private IParentChild _parentNode;
        private List<IParentChild> _children = null;
        private List<HypercubeBase> _hypercubes = null;
        private List<HypercubeBase> _effectiveHypercubes = null;
        /// <summary>
        /// Used for locator, arc and element lookups while the children are read.
        /// </summary>
        private ITaxonomyXBRL _taxonomy;

        public IParentChild Parent
        {
            get { return _parentNode; }
            set { _parentNode = value; }
        }

        /// <summary>
        /// Created on first access, so AddChild works on a new node.
        /// </summary>
        public List<IParentChild> Children
        {
            get
            {
                if (_children == null)
                {
                    _children = new List<IParentChild>();
                }
                return _children;
            }
        }

        /// <summary>
        /// Sets the back-link used by EffectiveHypercubes. If one node is added under two parents,
        /// it stays in both child lists but its Parent is the last one.
        /// </summary>
        public void AddChild(IParentChild newChild)
        {
            Children.Add(newChild);
            newChild.Parent = this;
        }

        public void RemoveChild(IParentChild newChild)
        {
            Children.Remove(newChild);
            newChild.Parent = null;
        }

        public List<HypercubeBase> Hypercubes
        {
            get
            {
                return _hypercubes ?? (_hypercubes = new List<HypercubeBase>());
            }
        }

        /// <summary>
        /// Worked out on the first read and cached. A root node keeps a reference to its own
        /// Hypercubes list, so later AddHC calls show up there. A node with a PrimaryItem parent
        /// gets a new list from Union, so later AddHC calls or parent changes are not reflected.
        /// Example: own [A] and parent effective [B, A] give [A, B], with duplicates removed.
        /// </summary>
        public List<HypercubeBase> EffectiveHypercubes
        {
            get
            {
                if (_effectiveHypercubes == null)
                {
                    _effectiveHypercubes = Hypercubes;
                    PrimaryItem parent = Parent as PrimaryItem;
                    if (parent != null)
                    {
                        _effectiveHypercubes = _effectiveHypercubes.Union(parent.EffectiveHypercubes).ToList();
                    }
                }
                return _effectiveHypercubes;
            }
        }

        /// <summary>
        /// Children are read during construction, before this node has a Parent. Build order
        /// therefore affects what each node sees at that point.
        /// </summary>
        internal PrimaryItem(ITaxonomyXBRL taxonomy, PICollection piCollection, Link link, IConcept concept)
        {
            Concept = concept;
            Link = link;
            _taxonomy = taxonomy;
            ReadChildren(piCollection, link, concept);
        }

        public IConcept Concept { get; set; }

        public Link Link { get; set; }

        /// <summary>
        /// Takes every locator for the concept in this link and every arc starting from each one,
        /// and keeps only domain-member arcs. Arcs of any other type are ignored.
        /// </summary>
        private void ReadChildren(PICollection piCollection, Link link, IConcept concept)
        {
            foreach (Locator locator in _taxonomy.GetLocatorByHref(link, concept.href))
            {
                IList<Arc> arcs = _taxonomy.GetArcByStartLabel(link, locator.label);
                if ((arcs != null) && (arcs.Any()))
                {
                    foreach (Arc arc in arcs.Where(p => p.arcrole == "http://xbrl.org/int/dim/arcrole/domain-member"))
                    {
                        DefinitionArc definitionArc = arc as DefinitionArc;
                        if (definitionArc != null)
                        {
                            // A targetRole sends the child lookup to the definition links that
                            // carry that role. In each of those links, the first Concept labelled
                            // arc.to is used. Later links overwrite the result, so the last link
                            // that matches wins.
                            if (!String.IsNullOrEmpty(definitionArc.targetRole))
                            {
                                PrimaryItem primaryItem = null;
                                foreach (Link targetLink in _taxonomy.GetTaxonomyLinkByRole(definitionArc.targetRole)
                                    .Where(p => p.link is definitionLink))
                                {
                                    foreach (IElement element in _taxonomy.GetElementByLabel(targetLink, arc.to))
                                    {
                                        Concept targetConcept = element as Concept;
                                        if (targetConcept != null)
                                        {
                                            primaryItem = piCollection.GetPI(_taxonomy, targetLink, targetConcept);
                                            break;
                                        }
                                    }
                                }
                                // The exception message includes the arc's target label and the
                                // targetRole.
                                if (primaryItem == null)
                                {
                                    throw new Exception("Не найден элемент с меткой " + arc.to + " для targetRole = " + definitionArc.targetRole);
                                }
                                AddChild(primaryItem);
                            }
                            else
                            {
                                // Without a targetRole, every Concept in the same link that
                                // carries arc.to becomes a child.
                                foreach (IElement element in _taxonomy.GetElementByLabel(link, arc.to))
                                {
                                    Concept childConcept = element as Concept;
                                    if (childConcept != null)
                                    {
                                        PrimaryItem primaryItem = piCollection.GetPI(_taxonomy, link, childConcept);
                                        AddChild(primaryItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Skips a hypercube already present, as judged by List.Contains.
        /// </summary>
        public void AddHC(HypercubeBase hc)
        {
            if (!Hypercubes.Contains(hc))
            {
                Hypercubes.Add(hc);
            }
        }

        /// <summary>
        /// Returns true when there are no effective hypercubes. Otherwise it stops at the first
        /// hypercube whose own check fails.
        /// </summary>
        public bool CheckHC(IList<DimensionMember> members)
        {
            foreach (HypercubeBase hc in EffectiveHypercubes)
            {
                if (!hc.CheckHC(members))
                {
                    return false;
                }
            }
            return true;
        }

    }
}
