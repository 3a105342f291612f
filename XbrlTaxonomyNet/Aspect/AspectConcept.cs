/*
 * Models the concept aspect, which names either a fixed qualified name or an expression. The
 * constructor stores an XmlQualifiedName item as Qname and stores any other item as the string it
 * converts to. Value and Labels both work only for the Qname form and throw
 * NotImplementedException for the expression form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;

namespace XbrlTaxonomyNet.Aspect
{
    public class AspectConcept : Aspect
    {
        public override string Name
        {
            get
            {
                return "concept";
            }
        }

        public XmlQualifiedName Qname { get; private set; }
        public string QnameExpression { get; private set; }

        /// <summary>
        /// Each read builds a new XmlDocument holding one text node. XmlQualifiedName.ToString
        /// gives "namespace:name", or only the name when the namespace is empty; for example,
        /// namespace "urn:a" with name "Cash" gives "urn:a:Cash".
        /// </summary>
        public override XmlNode[] Value
        {
            get
            {
                if (Qname != null)
                {
                    List<XmlNode> res = new List<XmlNode>();

                    XmlDocument doc = new XmlDocument();

                    XmlText localnameNode = doc.CreateTextNode(Qname.ToString());
                    res.Add(localnameNode);
                    return res.ToArray();
                }
                else if (QnameExpression != null)
                {
                    throw new NotImplementedException("QnameExpression");
                }
                return null;
            }
        }

        public override IList<string> Labels
        {
            get
            {
                if (Qname != null)
                {
                    // Finds the concept by its qualified name, then asks for its "ru" labels by
                    // href, with Parent as the lookup context.
                    IConcept concept = Taxonomy.Taxonomy.GetConceptByQname(Qname);
                    return Taxonomy.Taxonomy.GetConceptLabelByHrefForRole(concept.href, Parent, "ru");
                }
                else if (QnameExpression != null)
                {
                    throw new NotImplementedException("QnameExpression");
                }
                return base.Labels;
            }
        }

        /// <summary>
        /// The item is typed as object because the parsed rule holds either form. A null item
        /// throws at item.ToString().
        /// </summary>
        protected AspectConcept(IInformationProvider taxonomy, object item, IParentChild parent) : base(taxonomy, parent)
        {
            XmlQualifiedName qname = item as XmlQualifiedName;
            if (qname != null)
            {
                Qname = qname;
            }
            else
            {
                QnameExpression = item.ToString();
            }
        }

        public static AspectConcept Create(IInformationProvider taxonomy, aspectsAbstractaspectConcept aspect, IParentChild parent)
        {
            return new AspectConcept(taxonomy, aspect.Item, parent);
        }


    }
}
