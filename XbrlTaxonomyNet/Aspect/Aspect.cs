/*
 * Turns one parsed formula aspect rule into an object that can report its name, its value as XML
 * nodes and its display labels. Create checks the parsed object's runtime type and hands it to the
 * matching subclass factory: concept, entity identifier, period, unit or dimension. Every instance
 * keeps the information provider and the parent node it was built with. Subclasses use them to
 * look up concepts and labels, or to evaluate expressions. Name and Value are null here unless a
 * subclass overrides them, and Labels gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;

namespace XbrlTaxonomyNet.Aspect
{
    public class Aspect
    {
        /// <summary>
        /// Subclasses reach the concept and label lookups through Taxonomy.Taxonomy, and period
        /// parts call EvaluateExpression on it.
        /// </summary>
        public virtual IInformationProvider Taxonomy { get; private set; }
        /// <summary>
        /// Label lookups receive this node as their context.
        /// </summary>
        public IParentChild Parent { get; private set; }

        public virtual string Name { get; }
        public virtual XmlNode[] Value { get; }
        /// <summary>
        /// Builds a new empty list on every read, so a caller that changes the returned list
        /// changes nothing kept here.
        /// </summary>
        public virtual IList<string> Labels
        {
            get
            {
                return new List<string>();
            }
        }
        /// <summary>
        /// Protected, so instances come only from the subclass Create methods or from public
        /// subclass constructors.
        /// </summary>
        protected Aspect(IInformationProvider taxonomy, IParentChild parent)
        {
            Taxonomy = taxonomy;
            Parent = parent;
        }

        /// <summary>
        /// The type checks run in a fixed order and the first match wins. A dimension rule that is
        /// neither explicit nor typed fails later, inside AspectDimension.Create. A null aspect
        /// fails every cast and then throws NullReferenceException at aspect.GetType().
        /// </summary>
        public static Aspect Create(IInformationProvider taxonomy, abstractaspecttype aspect, IParentChild parent)
        {
            Aspect res = null;
            aspectsAbstractaspectConcept conceptAspect = aspect as aspectsAbstractaspectConcept;
            if (conceptAspect != null)
            {
                res = AspectConcept.Create(taxonomy, conceptAspect, parent);
            } 
            else
            {
                aspectsAbstractaspectEntityIdentifier entityIdentifierAspect = aspect as aspectsAbstractaspectEntityIdentifier;
                if (entityIdentifierAspect != null)
                {
                    res = AspectEntityIdentifier.Create(taxonomy, entityIdentifierAspect, parent);
                } 
                else
                {
                    aspectsAbstractaspectPeriod periodAspect = aspect as aspectsAbstractaspectPeriod;
                    if (periodAspect != null)
                    {
                        res = AspectPeriod.Create(taxonomy, periodAspect, parent);
                    } 
                    else
                    {
                        aspectsAbstractaspectUnit unitAspect = aspect as aspectsAbstractaspectUnit;
                        if (unitAspect != null)
                        {
                            res = AspectUnit.Create(taxonomy, unitAspect, parent);
                        }
                        else
                        {
                            abstractdimensionaspecttype dimensionAspect = aspect as abstractdimensionaspecttype;
                            if (dimensionAspect != null)
                            {
                                res = AspectDimension.Create(taxonomy, dimensionAspect, parent);
                            }
                            else
                            {
                                // Any other aspect type stops here, and the exception message
                                // gives the runtime type name.
                                throw new NotImplementedException(aspect.GetType().ToString());
                            }
                        }
                    }
                }    
            }
            return res;
        }
    }
}
