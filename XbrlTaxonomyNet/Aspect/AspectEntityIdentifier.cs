/*
 * Holds an entity identifier aspect. Create copies the parsed rule's value string as is, without
 * evaluating it. Value wraps that string in a single text node created in a new XmlDocument on
 * each read.
 */
using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;

namespace XbrlTaxonomyNet.Aspect
{
    public class AspectEntityIdentifier : Aspect
    {
        /// <summary>
        /// The raw string from the rule, or the string given to the public constructor.
        /// </summary>
        public string EntityIdentifierValue { get; private set; }

        public override string Name
        {
            get
            {
                return "entityIdentifier";
            }
        }

        public override XmlNode[] Value 
        { 
            get
            {
                XmlText textNode = new XmlDocument().CreateTextNode(EntityIdentifierValue);
                return new XmlNode[] { textNode };
            }
        }

        public AspectEntityIdentifier(IInformationProvider taxonomy, string value, IParentChild parent) : base(taxonomy, parent)
        {
            EntityIdentifierValue = value;
        }

        public static AspectEntityIdentifier Create(IInformationProvider taxonomy, aspectsAbstractaspectEntityIdentifier aspect, IParentChild parent)
        {
            return new AspectEntityIdentifier(taxonomy, aspect.value, parent);
        }
    }
}
