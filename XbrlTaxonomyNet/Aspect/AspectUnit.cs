/*
 * Models a unit aspect built from multiply-by parts. The constructor turns each parsed multiplyBy
 * entry into a MultiplyByAspect and throws when any divideBy is present. Value renders a single
 * unit element whose children come from the multiply-by parts, and Labels take one label from each
 * part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;

namespace XbrlTaxonomyNet.Aspect
{
    public class AspectUnit : Aspect
    {
        public override string Name
        {
            get
            {
                return "unit";
            }
        }

        /// <summary>
        /// Each part adds its node through GetXmlNode, using the same new document so the node can
        /// be appended. Divide-by parts are never rendered.
        /// </summary>
        public override XmlNode[] Value
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlNode rootElement = doc.CreateNode(XmlNodeType.Element, "unit", "http://www.xbrl.org/2003/instance");
                foreach (MultiplyByAspect aspect in MultiplyByAspects)
                {
                    rootElement.AppendChild(aspect.GetXmlNode(doc));
                }
                return new XmlNode[] { rootElement };
            }
        }

        /// <summary>
        /// Both lists have public setters. Setting MultiplyByAspects to null makes both Value and
        /// Labels throw.
        /// </summary>
        public List<MultiplyByAspect> MultiplyByAspects { get { return _multiplyByAspects; } set { _multiplyByAspects = value; } }
        public List<DivideByAspect> DivideByAspects { get { return _divideByAspects; } set { _divideByAspects = value; } }

        /// <summary>
        /// A parsed unit can never hold divide-by parts, because any divideBy makes this
        /// constructor throw, so DivideByAspects starts empty.
        /// </summary>
        private AspectUnit(IInformationProvider taxonomy, aspectsAbstractaspectUnit aut, IParentChild parent) : base(taxonomy, parent)
        {
            _multiplyByAspects = new List<MultiplyByAspect>();
            _divideByAspects = new List<DivideByAspect>();
            if (aut.multiplyBy != null)
            {
                foreach (aspectsAbstractaspectUnitMultiplyBy a in aut.multiplyBy)
                {
                    MultiplyByAspects.Add(new MultiplyByAspect(taxonomy, a));
                }
            }
            if (aut.divideBy != null)
            {
                throw new NotImplementedException("DivideByAspects");
            }

        }

        /// <summary>
        /// Keeps the order of the multiply-by parts, one label for each. With no parts, it returns
        /// the base empty list.
        /// </summary>
        public override IList<string> Labels
        {
            get
            {
                if (MultiplyByAspects.Any())
                {
                    return MultiplyByAspects.Select(a => a.Label).ToList();
                }

                return base.Labels;
            }
        }

        public static AspectUnit Create(IInformationProvider taxonomy, aspectsAbstractaspectUnit aut, IParentChild parent)
        {
            return new AspectUnit(taxonomy, aut, parent);
        }
        private List<MultiplyByAspect> _multiplyByAspects;
        private List<DivideByAspect> _divideByAspects;

    }
}
