/*
 * Models a period aspect, which takes exactly one of three forms: instant, duration or forever.
 * The constructor that takes parsed XML evaluates the instant or duration strings once, through
 * the taxonomy's EvaluateExpression, and stores the results. Value renders the stored form as
 * elements in the XBRL 2003 instance namespace. Labels renders it as display strings. A period
 * built from a null part has no form set, so Value is an empty array and Labels an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;

namespace XbrlTaxonomyNet.Aspect
{
    public class AspectPeriod : Aspect
    {
        public override string Name
        {
            get
            {
                return "period";
            }
        }

        /// <summary>
        /// An instant gives one element and a duration gives two, startDate then endDate. Forever
        /// gives one empty element, and no form gives an empty array. Each read builds new nodes in
        /// a new document.
        /// </summary>
        public override XmlNode[] Value
        {
            get
            {
                List<XmlNode> res = new List<XmlNode>(); 
                if (_ins != null)
                {
                    XmlDocument doc = new XmlDocument();
                    XmlNode tnode = doc.CreateNode(XmlNodeType.Element, "instant", "http://www.xbrl.org/2003/instance");
                    tnode.AppendChild(doc.CreateTextNode(_ins.Value));

                    res.Add(tnode);
                }
                else if (_dur != null)
                {
                    XmlDocument doc = new XmlDocument();
                    XmlNode tnode = doc.CreateNode(XmlNodeType.Element, "startDate", "http://www.xbrl.org/2003/instance");
                    tnode.AppendChild(doc.CreateTextNode(_dur.Start));
                    res.Add(tnode);

                    tnode = doc.CreateNode(XmlNodeType.Element, "endDate", "http://www.xbrl.org/2003/instance");
                    tnode.AppendChild(doc.CreateTextNode(_dur.End));
                    res.Add(tnode);
                }
                else if (_for != null)
                {
                    XmlNode tnode = new XmlDocument().CreateNode(XmlNodeType.Element, "forever", "http://www.xbrl.org/2003/instance");
                    res.Add(tnode);
                }
                return res.ToArray();
            }
        }

        /// <summary>
        /// Example: a duration with evaluated Start "S" and End "E" has the label "S - E". An
        /// instant has its evaluated value as the label, and forever has the literal "forever".
        /// </summary>
        public override IList<string> Labels
        {
            get
            {
                if (_ins != null)
                {
                    return new List<string>() { _ins.Value };
                }
                else if (_dur != null)
                {
                    return new List<string>() { _dur.Start + " - " + _dur.End }; 
                }
                else if (_for != null)
                {
                    return new List<string>() { "forever" };
                }
                return base.Labels;
            }
        }



        /// <summary>
        /// Tests instant, then duration, then forever, and returns after the first match, so at
        /// most one field is set. Any other item throws an ArgumentException that names the rule's
        /// type.
        /// </summary>
        protected AspectPeriod(IInformationProvider taxonomy, aspectsAbstractaspectPeriod aspect, IParentChild parent) : base(taxonomy, parent)
        {
            aspectsAbstractaspectPeriodInstant instant = aspect.Item as aspectsAbstractaspectPeriodInstant;
            if (instant != null)
            {
                _ins = new AspectPeriodInstant(taxonomy, instant.value);
                return;
            }
            aspectsAbstractaspectPeriodDuration duration = aspect.Item as aspectsAbstractaspectPeriodDuration;
            if (duration != null)
            {
                _dur = new AspectPeriodDuration(taxonomy, duration.start, duration.end);
                return;
            }
            if (aspect.Item is aspectsAbstractaspectPeriodForever)
            {
                _for = new AspectPeriodForever();
                return;
            }

            throw new ArgumentException($"Ошибка аргумента {aspect.GetType()}");
        }

        /// <summary>
        /// The public constructors wrap a part built beforehand; no evaluation happens here.
        /// </summary>
        public AspectPeriod(IInformationProvider taxonomy, AspectPeriodInstant aspect, IParentChild parent) : base(taxonomy, parent)
        {
            _ins = aspect;
        }

        public AspectPeriod(IInformationProvider taxonomy, AspectPeriodDuration aspect, IParentChild parent) : base(taxonomy, parent)
        {
            _dur = aspect;
        }

        public AspectPeriod(IInformationProvider taxonomy, AspectPeriodForever aspect, IParentChild parent) : base(taxonomy, parent)
        {
            _for = aspect;
        }

        public static AspectPeriod Create(IInformationProvider taxonomy, aspectsAbstractaspectPeriod aspect, IParentChild parent)
        {
            return new AspectPeriod(taxonomy, aspect, parent);
        }

        /// <summary>
        /// At most one of these three is non-null, and which one it is decides both Value and
        /// Labels.
        /// </summary>
        private AspectPeriodForever _for;
        private AspectPeriodInstant _ins;
        private AspectPeriodDuration _dur;
    }

    /// <summary>
    /// Both ends are evaluated when the object is built, so later reads return the same strings.
    /// </summary>
    public class AspectPeriodDuration
    {
        public string Start { get; private set; }

        public string End { get; private set; }

        public AspectPeriodDuration(IInformationProvider taxonomy, string start, string end)
        {
            Start = taxonomy.EvaluateExpression(start);
            End = taxonomy.EvaluateExpression(end);
        }
    }

    /// <summary>
    /// Holds no data; having a non-null instance is what selects the forever form.
    /// </summary>
    public class AspectPeriodForever
    {
        public AspectPeriodForever()
        {

        }
    }

    public class AspectPeriodInstant
    {
        public string Value { get; private set; }

        /// <summary>
        /// The instant string is evaluated once, at construction.
        /// </summary>
        public AspectPeriodInstant(IInformationProvider taxonomy, string value)
        {
            Value = taxonomy.EvaluateExpression(value);
        }
    }
}
