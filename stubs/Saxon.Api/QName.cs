// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System.Xml;

namespace Saxon.Api
{
    /// <summary>
    /// An expanded name: namespace URI and local name, with the prefix it was written with.
    /// </summary>
    public class QName
    {
        public QName(string local)
            : this("", "", local)
        {
        }

        public QName(string prefix, string uri, string local)
        {
            Prefix = prefix ?? "";
            Uri = uri ?? "";
            LocalName = local;
        }

        internal string Prefix { get; }

        public string Uri { get; }

        public string LocalName { get; }

        /// <summary>
        /// The key the XPath2 engine binds variables by: local name and namespace URI.
        /// </summary>
        internal XmlQualifiedName ToXmlQualifiedName()
        {
            return new XmlQualifiedName(LocalName, Uri);
        }
    }
}
