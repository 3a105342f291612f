using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;

namespace XbrlTaxonomyNet.Aspect
{
    /// <summary>
    /// Множитель единицы измерения. Выражение measure вычисляется один раз при создании.
    /// </summary>
    public class MultiplyByAspect
    {
        /// <summary>
        /// Вычисленная мера.
        /// </summary>
        public string Label { get; private set; }

        public MultiplyByAspect(IInformationProvider taxonomy, aspectsAbstractaspectUnitMultiplyBy multiplyBy)
        {
            Label = taxonomy.EvaluateExpression(multiplyBy.measure);
        }

        /// <summary>
        /// Элемент xbrli:measure с мерой, в документе doc.
        /// </summary>
        public XmlNode GetXmlNode(XmlDocument doc)
        {
            XmlNode node = doc.CreateNode(XmlNodeType.Element, "measure", "http://www.xbrl.org/2003/instance");
            node.AppendChild(doc.CreateTextNode(Label));
            return node;
        }
    }
}
