using System;
using System.Xml;

namespace XPath2ExpressionNet.Utilities
{
    /// <summary>
    /// An XmlUrlResolver whose resolving is done under one lock, so one instance can be shared
    /// by every thread using the processor.
    /// </summary>
    public class ThreadSafeXmlUrlResolver : XmlUrlResolver
    {
        private readonly object _lock = new object();

        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            lock (_lock)
            {
                return base.GetEntity(absoluteUri, role, ofObjectToReturn);
            }
        }

        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            lock (_lock)
            {
                return base.ResolveUri(baseUri, relativeUri);
            }
        }
    }
}
