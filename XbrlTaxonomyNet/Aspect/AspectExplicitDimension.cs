/*
 * Models an explicit dimension rule, which either omits the dimension or names a member. The
 * member is given as a QnameModel, which holds a qualified name or an expression. Value yields the
 * member name as one text node and yields null for an omitted or empty rule. Labels start from the
 * dimension's own labels and, when a member is named, append that member's first label to each
 * one.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;

namespace XbrlTaxonomyNet.Aspect
{
    public class AspectExplicitDimension : AspectDimension
    {
        /// <summary>
        /// True when the rule says the dimension is to be omitted; QnameModel then stays null.
        /// </summary>
        public bool Omit { get; private set; }
        public QnameModel QnameModel { get; private set; }

        /// <summary>
        /// When set, member labels are looked up in this role instead of with Parent as the
        /// context.
        /// </summary>
        public string TargetRole { get; private set; }

        public override XmlNode[] Value 
        {
            get
            {
                if (Omit) return null;
                // QnameModel is null when a non-omit item is not a qnamemodel; such a rule gives no
                // value either.
                if (QnameModel?.Qname != null)
                {
                    XmlText textNode = new XmlDocument().CreateTextNode(QnameModel.Qname.ToString());
                    return new XmlNode[] { textNode };
                }
                else if (QnameModel?.QnameExpression != null && !QnameModel.QnameExpression.Equals(String.Empty))
                {
                    throw new NotImplementedException("SMAspectExplicitDimension QnameExpression");
                }
                return null;
            }
        }

        /// <summary>
        /// Example: dimension labels ["Region"] and member labels ["North", "N"] give ["Region -
        /// North"], so only the member's first label is used. If the member has no labels, the
        /// dimension labels are returned unchanged.
        /// </summary>
        public override IList<string> Labels
        {
            get
            {
                if (Dimension != null)
                {
                    IConcept dim = Taxonomy.Taxonomy.GetConceptByQname(Dimension);
                    IList<string> labels = Taxonomy.Taxonomy.GetConceptLabelByHrefForRole(dim.href, Parent, "ru");
                    if (!Omit)
                    {
                        List<string> newLabels = new List<string>();
                        // Omitted rules and rules without a member name skip this block and keep
                        // the plain dimension labels.
                        if ((QnameModel?.Qname != null) && (!QnameModel.Qname.Equals(String.Empty)))
                        {
                            IConcept member = Taxonomy.Taxonomy.GetConceptByQname(QnameModel.Qname);

                            // An empty or null TargetRole falls back to the Parent-based lookup
                            // that the dimension labels also use.
                            IList<string> memberLabels = String.IsNullOrEmpty(TargetRole) ? 
                                Taxonomy.Taxonomy.GetConceptLabelByHrefForRole(member.href, Parent, "ru") :
                                Taxonomy.Taxonomy.GetConceptLabelByHrefForRole(member.href, TargetRole, "ru");

                            if (memberLabels.Count > 0)
                            {
                                foreach (string label in labels)
                                {
                                    newLabels.Add(label + " - " + memberLabels[0]);
                                }
                                labels = newLabels;
                            }
                        }
                    }
                    return labels;
                }
                return base.Labels;
            }
        }

        /// <summary>
        /// Reads the parsed choice item. An omit marker sets Omit, a qnamemodel is wrapped, and any
        /// other item leaves both Omit false and QnameModel null.
        /// </summary>
        protected AspectExplicitDimension(IInformationProvider taxonomy, explicitDimension aspect, IParentChild parent, string targetRole) : base(taxonomy, aspect, parent)
        {
            if (aspect.Item is explicitDimensionOmit)
            {
                Omit = true;
            }
            else
            {
                qnamemodel qname = aspect.Item as qnamemodel;
                if (qname != null)
                {
                    QnameModel = new QnameModel(qname);
                }
            }
            TargetRole = targetRole;
        }

        /// <summary>
        /// Builds the aspect directly without parsed XML. When omit is true, qname and
        /// xpathExpression are ignored.
        /// </summary>
        public AspectExplicitDimension(IInformationProvider taxonomy, 
            XmlQualifiedName dimension, 
            bool omit, 
            XmlQualifiedName qname, 
            string xpathExpression, 
            IParentChild parent, 
            string targetRole) : base(taxonomy, dimension, parent)
        {
            Omit = omit;
            if (!omit)
            {
                QnameModel = new QnameModel(qname, xpathExpression);
            }
            TargetRole = targetRole;
        }

        public static AspectExplicitDimension Create(IInformationProvider taxonomy, explicitDimension aspect, IParentChild parent, string targetRole)
        {
            return new AspectExplicitDimension(taxonomy, aspect, parent, targetRole);
        }
    }
}
