using System;
using System.Collections.Generic;
using System.Xml;

namespace XbrlTaxonomyNet.Dimension
{
    /// <summary>
    /// Гиперкубы таксономии: один экземпляр на (ссылка, куб, isComplete, closed).
    /// </summary>
    public class HCCollections : Dictionary<Tuple<Link, XmlQualifiedName, bool, bool>, HypercubeBase>
    {
        /// <summary>
        /// Возвращает гиперкуб по ключу, создавая его при первом обращении.
        /// </summary>
        public HypercubeBase GetHC(ITaxonomyXBRL taxonomy, DimensionMembersCollection dimensionMembers, DefaultMembersCollection defaultMembers, Link link, IConcept cubeConcept, bool isComplete, bool closed)
        {
            Tuple<Link, XmlQualifiedName, bool, bool> key = new Tuple<Link, XmlQualifiedName, bool, bool>(link, cubeConcept.Qname, isComplete, closed);
            HypercubeBase hc;
            if (!TryGetValue(key, out hc))
            {
                hc = new HypercubeBase(taxonomy, dimensionMembers, defaultMembers, link, cubeConcept, isComplete, closed);
                Add(key, hc);
            }
            return hc;
        }
    }
}
