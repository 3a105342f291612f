/*
 * Keeps a namespace manager's bindings in two extra dictionaries, prefix to URI and URI to its set
 * of prefixes, next to the base class's own scoped table, and guards every member with one lock.
 * Adds update all three. Lookups read the dictionaries first and fall back to the base class, and
 * enumeration lists the dictionary's prefixes. PushScope and PopScope touch only the base table,
 * so a binding stays in the dictionaries after its scope is popped.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace XPath2ExpressionNet.Utilities
{
    public class ThreadSafeXmlNamespaceManager : XmlNamespaceManager
    {
        private readonly object _lock = new object();

        IDictionary<string, string> prefixToNamespaces = new ConcurrentDictionary<string, string>();
        IDictionary<string, HashSet<string>> namespaceToPrefixes = new ConcurrentDictionary<string, HashSet<string>>();

        public ThreadSafeXmlNamespaceManager(XmlNameTable nameTable) 
            : base(nameTable)
        {
            // The base class predefines the xml and xmlns prefixes, so their URIs are read from it
            // to seed the dictionaries in step with it.
            string xml = base.LookupNamespace("xml");
            string xmlns = base.LookupNamespace("xmlns");


            //These are already setup in the main xmlnamespacemanager in base class.
            namespaceToPrefixes.Add(xml, new HashSet<string>() { "xml" });
            namespaceToPrefixes.Add(xmlns, new HashSet<string>() { "xmlns" });
            namespaceToPrefixes.Add("", new HashSet<string>() { "" });

            prefixToNamespaces.Add("xml", xml);
            prefixToNamespaces.Add("xmlns", xmlns);
            prefixToNamespaces.Add("", "");
        }

        public override void AddNamespace(string prefix, string uri)
        {
            lock (_lock)
            {
                // A null or empty prefix or URI is ignored without error, and the base table is
                // then left unchanged as well.
                if (!string.IsNullOrEmpty(prefix) && !string.IsNullOrEmpty(uri))
                {
                    base.AddNamespace(prefix, uri);

                    HashSet<string> uriPrefixes;
                    if (!namespaceToPrefixes.TryGetValue(uri, out uriPrefixes))
                    {
                        uriPrefixes = new HashSet<string>();
                        namespaceToPrefixes.Add(uri, uriPrefixes);
                    }

                    string oldUri;
                    if (!prefixToNamespaces.TryGetValue(prefix, out oldUri))
                    {
                        prefixToNamespaces.Add(prefix, uri);
                    }
                    else
                    {
                        // The prefix leaves the set of the URI it was bound to before.
                        HashSet<string> oldPrefixes;
                        if (namespaceToPrefixes.TryGetValue(oldUri, out oldPrefixes))
                        {
                            oldPrefixes.Remove(prefix);
                        }
                        prefixToNamespaces[prefix] = uri;
                    }
                    // Added last, so rebinding a prefix to the URI it already has first drops it
                    // from that same set and then puts it back.
                    uriPrefixes.Add(prefix);
                }
            }
        }
        public override void RemoveNamespace(string prefix, string uri)
        {
            lock (_lock)
            {
                base.RemoveNamespace(prefix, uri);
                HashSet<string> uriPrefixes;
                string boundUri;
                if (namespaceToPrefixes.TryGetValue(uri, out uriPrefixes))
                {
                    foreach (var p in uriPrefixes)
                    {
                        prefixToNamespaces.Remove(uri);
                    }
                }
                // The URI's whole prefix set is dropped, not just the given prefix.
                namespaceToPrefixes.Remove(uri);
                if (prefixToNamespaces.TryGetValue(uri, out boundUri))
                {
                    HashSet<string> pfxs;
                    if (namespaceToPrefixes.TryGetValue(boundUri, out pfxs))
                    {
                        pfxs.Remove(prefix);
                    }
                }
                prefixToNamespaces.Remove(prefix);
            }
        }
        public override string LookupNamespace(string prefix)
        {
            lock (_lock)
            {
                string uri = null;
                if (prefix != null)
                {
                    prefixToNamespaces.TryGetValue(prefix, out uri);
                }

                // A null prefix, or one absent from the dictionaries, is answered by the base
                // class.
                return uri ?? base.LookupNamespace(prefix);

            }
        }
        public override string LookupPrefix(string uri)
        {
            lock (_lock)
            {
                string prefix = null;
                HashSet<string> pfxs;
                if (uri != null)
                {
                    if (namespaceToPrefixes.TryGetValue(uri, out pfxs))
                    {
                        // HashSet order is not defined, so when several prefixes share a URI,
                        // which one comes back is not fixed.
                        prefix = pfxs.FirstOrDefault(p => p != null);
                    }
                }
                return prefix ?? base.LookupPrefix(uri);
            }
        }

        public override bool HasNamespace(string prefix)
        {
            lock(_lock)
            {
                // Reads only the base table, not the dictionaries.
                return base.HasNamespace(prefix);
            }
        }

        public override void PushScope()
        {
            lock (_lock)
            {
                base.PushScope();
            }
        }
        public override bool PopScope()
        {
            lock (_lock)
            {
                return base.PopScope();
            }
        }

        public override IEnumerator GetEnumerator()
        {
            lock (_lock)
            {
                // Returns a copied array of the prefixes, so callers can enumerate it after the
                // lock is released. It includes "", "xml" and "xmlns".
                return prefixToNamespaces.Keys.ToArray().GetEnumerator();
            }
        }
    }
}
