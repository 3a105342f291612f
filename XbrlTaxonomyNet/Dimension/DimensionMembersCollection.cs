using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet.XML.www_xbrl_org_2003_linkbase;

namespace XbrlTaxonomyNet.Dimension
{
    /// <summary>
    /// Допустимые члены измерений, по ключу (ссылка, измерение). Домен берется по дугам
    /// dimension-domain, его члены - по дугам domain-member на всю глубину; дуга с targetRole
    /// продолжается в ссылках определений этой роли. Член, который дуга помечает
    /// xbrldt:usable="false", недопустим, но члены под ним читаются и допустимы.
    /// </summary>
    public class DimensionMembersCollection : Dictionary<Tuple<Link, XmlQualifiedName>, ISet<XmlQualifiedName>>
    {
        /// <summary>
        /// Члены измерения dimension в ссылке link (домен включен). Читаются один раз.
        /// </summary>
        public ISet<XmlQualifiedName> GetMembers(ITaxonomyXBRL taxonomy, Link link, IConcept dimension)
        {
            Tuple<Link, XmlQualifiedName> key = new Tuple<Link, XmlQualifiedName>(link, dimension.Qname);
            ISet<XmlQualifiedName> members;
            if (!TryGetValue(key, out members))
            {
                members = new HashSet<XmlQualifiedName>();
                ISet<XmlQualifiedName> unusable = new HashSet<XmlQualifiedName>();
                ReadMembers(taxonomy, link, dimension, "http://xbrl.org/int/dim/arcrole/dimension-domain", members, unusable, new HashSet<Tuple<Link, string>>());
                members.ExceptWith(unusable);
                Add(key, members);
            }
            return members;
        }

        private void ReadMembers(ITaxonomyXBRL taxonomy, Link link, IConcept concept, string arcrole, ISet<XmlQualifiedName> members, ISet<XmlQualifiedName> unusable, ISet<Tuple<Link, string>> visited)
        {
            // visited хранит пройденные (ссылка, концепт), поэтому цикл дуг не зацикливает чтение.
            if (!visited.Add(new Tuple<Link, string>(link, concept.href)))
            {
                return;
            }
            foreach (Locator locator in taxonomy.GetLocatorByHref(link, concept.href))
            {
                IList<Arc> arcs = taxonomy.GetArcByStartLabel(link, locator.label);
                if (arcs == null)
                {
                    continue;
                }
                foreach (Arc arc in arcs.Where(p => p.arcrole == arcrole))
                {
                    string targetRole = (arc as DefinitionArc)?.targetRole;
                    IEnumerable<Link> nextLinks = String.IsNullOrEmpty(targetRole) ?
                        new List<Link>() { link } :
                        taxonomy.GetTaxonomyLinkByRole(targetRole).Where(p => p.link is definitionLink);
                    foreach (IElement element in taxonomy.GetElementByLabel(link, arc.to))
                    {
                        Concept member = element as Concept;
                        if (member != null)
                        {
                            members.Add(member.Qname);
                            if (!((arc as DefinitionArc)?.usable ?? true))
                            {
                                unusable.Add(member.Qname);
                            }
                            foreach (Link nextLink in nextLinks)
                            {
                                ReadMembers(taxonomy, nextLink, member, "http://xbrl.org/int/dim/arcrole/domain-member", members, unusable, visited);
                            }
                        }
                    }
                }
            }
        }
    }
}
