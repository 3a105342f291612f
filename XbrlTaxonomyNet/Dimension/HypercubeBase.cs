using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;

namespace XbrlTaxonomyNet.Dimension
{
    /// <summary>
    /// Гиперкуб в ссылке определений. Его измерения берутся по дугам hypercube-dimension куба в
    /// этой ссылке; у дуги с targetRole члены измерения читаются в ссылках этой роли.
    /// </summary>
    public class HypercubeBase
    {
        private DefaultMembersCollection _defaultMembers;

        /// <summary>
        /// Концепт гиперкуба
        /// </summary>
        public IConcept Concept { get; private set; }
        /// <summary>
        /// Ссылка, в которой читается куб
        /// </summary>
        public Link Link { get; private set; }
        /// <summary>
        /// true для куба notAll: он исключает сочетания, которые в него входят.
        /// </summary>
        public bool IsComplete { get; private set; }
        /// <summary>
        /// Закрытый куб не допускает членов других измерений.
        /// </summary>
        public bool Closed { get; private set; }
        /// <summary>
        /// Измерения куба и их допустимые члены; у типизированного измерения null (допустимо любое значение).
        /// </summary>
        public Dictionary<XmlQualifiedName, ISet<XmlQualifiedName>> Dimensions { get; private set; }

        internal HypercubeBase(ITaxonomyXBRL taxonomy, DimensionMembersCollection dimensionMembers, DefaultMembersCollection defaultMembers, Link link, IConcept concept, bool isComplete, bool closed)
        {
            // Члены по умолчанию читаются при проверке: дуги dimension-default могут идти позже.
            _defaultMembers = defaultMembers;
            Concept = concept;
            Link = link;
            IsComplete = isComplete;
            Closed = closed;
            Dimensions = new Dictionary<XmlQualifiedName, ISet<XmlQualifiedName>>();
            foreach (Locator locator in taxonomy.GetLocatorByHref(link, concept.href))
            {
                IList<Arc> arcs = taxonomy.GetArcByStartLabel(link, locator.label);
                if (arcs == null)
                {
                    continue;
                }
                foreach (Arc arc in arcs.Where(p => p.arcrole == "http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
                {
                    string targetRole = (arc as DefinitionArc)?.targetRole;
                    IEnumerable<Link> domainLinks = String.IsNullOrEmpty(targetRole) ?
                        new List<Link>() { link } :
                        taxonomy.GetTaxonomyLinkByRole(targetRole).Where(p => p.link is definitionLink);
                    foreach (IElement element in taxonomy.GetElementByLabel(link, arc.to))
                    {
                        Concept dimension = element as Concept;
                        if (dimension == null)
                        {
                            continue;
                        }
                        if (!String.IsNullOrEmpty(dimension.TypedDomainRef))
                        {
                            Dimensions[dimension.Qname] = null;
                            continue;
                        }
                        ISet<XmlQualifiedName> members;
                        if (!Dimensions.TryGetValue(dimension.Qname, out members) || members == null)
                        {
                            members = new HashSet<XmlQualifiedName>();
                            Dimensions[dimension.Qname] = members;
                        }
                        foreach (Link domainLink in domainLinks)
                        {
                            members.UnionWith(dimensionMembers.GetMembers(taxonomy, domainLink, dimension));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Куб all принимает сочетание, если у каждого его измерения указан допустимый член
        /// (у типизированного - любое значение); неуказанное измерение заменяется его членом по
        /// умолчанию и проверяется так же (без члена по умолчанию сочетание не принимается).
        /// Закрытый куб вдобавок не допускает членов других измерений. Куб notAll отвечает наоборот:
        /// член по умолчанию попадает в исключение, только если он входит в домен этого куба.
        /// </summary>
        public bool CheckHC(IList<DimensionMember> members)
        {
            bool res = true;
            foreach (KeyValuePair<XmlQualifiedName, ISet<XmlQualifiedName>> dimension in Dimensions)
            {
                DimensionMember member = members.FirstOrDefault(p => p.Dimension == dimension.Key);
                XmlQualifiedName defaultMember;
                if (member == null && _defaultMembers.TryGetValue(dimension.Key, out defaultMember))
                {
                    // Неуказанное измерение стоит за свой член по умолчанию.
                    member = new DimensionMember(dimension.Key, defaultMember);
                }
                if (member == null)
                {
                    res = false;
                }
                else if (dimension.Value != null)
                {
                    res = member.Member != null && dimension.Value.Contains(member.Member);
                }
                if (!res)
                {
                    break;
                }
            }
            if (res && Closed)
            {
                res = members.All(p => Dimensions.ContainsKey(p.Dimension));
            }
            return IsComplete ? !res : res;
        }
    }
}
