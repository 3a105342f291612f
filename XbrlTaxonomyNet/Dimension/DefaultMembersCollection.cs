using System.Collections.Generic;
using System.Xml;

namespace XbrlTaxonomyNet.Dimension
{
    /// <summary>
    /// Члены по умолчанию: измерение -> член по умолчанию (дуги dimension-default).
    /// </summary>
    public class DefaultMembersCollection : Dictionary<XmlQualifiedName, XmlQualifiedName>
    {
        /// <summary>
        /// Запоминает член по умолчанию измерения; повторная дуга заменяет прежний.
        /// </summary>
        public void AddMember(XmlQualifiedName dimension, XmlQualifiedName member)
        {
            this[dimension] = member;
        }
    }
}
