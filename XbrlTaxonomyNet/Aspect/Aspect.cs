using System;
using System.Collections.Generic;
using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;

namespace XbrlTaxonomyNet.Aspect
{
    /// <summary>
    /// Base class for formula aspects. Subclasses supply the aspect name, its XML value and labels
    /// in Russian. By default the labels are empty.
    /// </summary>
    public class Aspect
    {
        public virtual IInformationProvider Taxonomy { get; private set; }
        public IParentChild Parent { get; private set; }

        public virtual string Name { get; }
        public virtual XmlNode[] Value { get; }
        public virtual IList<string> Labels
        {
            get
            {
                return new List<string>();
            }
        }
        protected Aspect(IInformationProvider taxonomy, IParentChild parent)
        {
            Taxonomy = taxonomy;
            Parent = parent;
        }

        /// <summary>
        /// Builds the matching subclass from the deserialized formula aspect. The concept, entity
        /// identifier, period and unit types are tried before the dimension types. Any other type
        /// throws NotImplementedException.
        /// </summary>
        public static Aspect Create(IInformationProvider taxonomy, abstractaspecttype aspect, IParentChild parent)
        {
            Aspect res = null;
            aspectsAbstractaspectConcept asc = aspect as aspectsAbstractaspectConcept;
            if (asc != null)
            {
                res = AspectConcept.Create(taxonomy, asc, parent);
            } 
            else
            {
                aspectsAbstractaspectEntityIdentifier eit = aspect as aspectsAbstractaspectEntityIdentifier;
                if (eit != null)
                {
                    res = AspectEntityIdentifier.Create(taxonomy, eit, parent);
                } 
                else
                {
                    aspectsAbstractaspectPeriod pets = aspect as aspectsAbstractaspectPeriod;
                    if (pets != null)
                    {
                        res = AspectPeriod.Create(taxonomy, pets, parent);
                    } 
                    else
                    {
                        aspectsAbstractaspectUnit ait = aspect as aspectsAbstractaspectUnit;
                        if (ait != null)
                        {
                            res = AspectUnit.Create(taxonomy, ait, parent);
                        }
                        else
                        {
                            abstractdimensionaspecttype dais = aspect as abstractdimensionaspecttype;
                            if (dais != null)
                            {
                                res = AspectDimension.Create(taxonomy, dais, parent);
                            }
                            else
                            {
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
