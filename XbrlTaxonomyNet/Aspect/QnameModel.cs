using System.Xml;
using XbrlTaxonomyNet.XML.xbrl_org_2008_formula;

namespace XbrlTaxonomyNet.Aspect
{
    /// <summary>
    /// Имя, заданное либо QName, либо выражением.
    /// </summary>
    public class QnameModel
    {
        /// <summary>
        /// Имя, если задано явно.
        /// </summary>
        public XmlQualifiedName Qname { get; private set; }
        /// <summary>
        /// Выражение, если имя задано выражением.
        /// </summary>
        public string QnameExpression { get; private set; }

        /// <summary>
        /// Из формулы: formula:qname или formula:qnameExpression.
        /// </summary>
        public QnameModel(qnamemodel model)
        {
            Qname = model.Item as XmlQualifiedName;
            QnameExpression = model.Item as string;
        }

        public QnameModel(XmlQualifiedName qname, string qnameExpression)
        {
            Qname = qname;
            QnameExpression = qnameExpression;
        }
    }
}
