/*
 * Shared base for explicit and typed dimension aspects. It stores the dimension's qualified name,
 * which also serves as the aspect's Name. Its Labels are the "ru" labels of the dimension concept.
 * Create sends explicitDimension rules to AspectExplicitDimension and typedDimension rules to
 * AspectTypedDimension.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;

namespace XbrlTaxonomyNet.Aspect
{
    public class AspectDimension : Aspect
    {
        public XmlQualifiedName Dimension { get; private set; }

        public override string Name
        {
            get
            {
                // Throws NullReferenceException when Dimension is null.
                return Dimension.ToString();
            }
        }

        /// <summary>
        /// The dimension subclasses override this getter to append member or typed-value text to
        /// these labels.
        /// </summary>
        public override IList<string> Labels
        {
            get
            {
                if (Dimension != null)
                {
                    IConcept concept = Taxonomy.Taxonomy.GetConceptByQname(Dimension);
                    return Taxonomy.Taxonomy.GetConceptLabelByHrefForRole(concept.href, Parent, "ru");
                }
                return base.Labels;
            }
        }

        /// <summary>
        /// Used by the public subclass constructors that build an aspect directly from a qualified
        /// name.
        /// </summary>
        protected AspectDimension(IInformationProvider taxonomy, XmlQualifiedName dimension, IParentChild parent) : base(taxonomy, parent)
        {
            Dimension = dimension;
        }

        /// <summary>
        /// Used when building from parsed XML, taking the name from the rule's dimension attribute.
        /// </summary>
        protected AspectDimension(IInformationProvider taxonomy, abstractdimensionaspecttype aspect, IParentChild parent) : base(taxonomy, parent)
        {
            Dimension = aspect.dimension;
        }

        public static AspectDimension Create(IInformationProvider taxonomy, abstractdimensionaspecttype aspect, IParentChild parent)
        {
            explicitDimension explicitdim = aspect as explicitDimension;
            if (explicitdim != null)
            {
                // Passes a null target role, so member labels are later looked up with Parent as
                // the context.
                return AspectExplicitDimension.Create(taxonomy, explicitdim, parent, null);
            }
            typedDimension typeddim = aspect as typedDimension;
            if (typeddim != null)
            {
                return AspectTypedDimension.Create(taxonomy, typeddim, parent);
            }
            // Any other dimension rule type ends here with an ArgumentException that names the
            // type.
            throw new ArgumentException($"Некорректный тип {aspect.GetType()}");
        }
    }
}
