/*
 * Models a typed dimension rule, which omits the dimension, gives a literal XML element as the
 * value, or gives an XPath expression. Value returns the stored element itself, not a copy. An
 * XPath alone throws NotImplementedException, and omit gives null. Labels append the text of the
 * element's first child to each of the dimension's "ru" labels.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;

namespace XbrlTaxonomyNet.Aspect
{
    public class AspectTypedDimension : AspectDimension
    {
        public bool Omit { get; private set; }
        public XmlElement XmlElementValue { get; private set; }
        public string Xpath { get; private set; }


        /// <summary>
        /// Returns the same XmlElement instance on every read, so a caller that changes it changes
        /// this aspect's value.
        /// </summary>
        public override XmlNode[] Value
        {
            get
            {
                if (Omit) return null;
                if (XmlElementValue != null) return new XmlNode[] { XmlElementValue };
                // An empty XPath string falls through and gives null.
                if (Xpath != null && !Xpath.Equals(String.Empty))
                {
                    throw new NotImplementedException("SMAspectExplicitDimension QnameExpression");
                }
                return null;
            }
        }

        /// <summary>
        /// Example: dimension labels ["Code"] and an element whose first child is the text "42"
        /// give ["Code - 42"].
        /// </summary>
        public override IList<string> Labels 
        {
            get
            {
                if (Dimension != null)
                {
                    IConcept dim = Taxonomy.Taxonomy.GetConceptByQname(Dimension);
                    IList<string> labels = Taxonomy.Taxonomy.GetConceptLabelByHrefForRole(dim.href, Parent, "ru");
                    // Uses the text of the element's first child. When the value is only an XPath,
                    // or the element is empty, the dimension labels are returned as they are.
                    if (!Omit && XmlElementValue?.FirstChild != null)
                    {
                        List<string> newLabels = new List<string>();
                        foreach (string label in labels)
                        {
                            newLabels.Add(label + " - " + XmlElementValue.FirstChild.Value);
                        }
                        labels = newLabels;
                    }
                    return labels;
                }
                return base.Labels;
            }
        }

        /// <summary>
        /// Checks omit, then element, then string. An item of any other type leaves Omit false and
        /// both value fields null, so Value returns null and Labels return only the dimension
        /// labels.
        /// </summary>
        protected AspectTypedDimension(IInformationProvider taxonomy, typedDimension aspect, IParentChild parent) : base(taxonomy, aspect, parent)
        {
            if (aspect.Item is typedDimensionOmit)
            {
                Omit = true;
                return;
            } 

            XmlElement xmlelem = aspect.Item as XmlElement;
            if (xmlelem != null)
            {
                Omit = false;
                XmlElementValue = xmlelem;
                return;
            }

            string xpath = aspect.Item as string;
            if (xpath != null)
            {
                Omit = false;
                Xpath = xpath;
            }
        }

        /// <summary>
        /// When omit is true, the given element and expression are ignored and stay null.
        /// </summary>
        public AspectTypedDimension(IInformationProvider taxonomy, XmlQualifiedName dimension, bool omit, XmlElement xmlElementValue, string xpathExpression, IParentChild parent) : base(taxonomy, dimension, parent)
        {
            Omit = omit;
            if (!omit)
            {
                XmlElementValue = xmlElementValue;
                Xpath = xpathExpression;
            }
        }

        public static AspectTypedDimension Create(IInformationProvider taxonomy, typedDimension aspect, IParentChild parent)
        {
            return new AspectTypedDimension(taxonomy, aspect, parent);
        }
    }
}
