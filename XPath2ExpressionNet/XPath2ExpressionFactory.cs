/*
 * Compiles XPath expressions on demand and caches them by base URI and then by expression text, so
 * asking twice for the same text under the same base URI returns the same instance. All
 * expressions share one namespace manager, created on first use with four preset prefixes.
 * Assigning another manager only adds the prefixes the shared one lacks.
 */
using Saxon.Api;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using XPath2ExpressionNet.Utilities;

namespace XPath2ExpressionNet
{
	public class XPath2ExpressionFactory : IExpressionFactory, IDisposable
    {
        private Processor processor;

        private XmlNamespaceManager namespaces;

        public XPath2ExpressionFactory(Processor processor=null)
        {
            this.processor = processor ?? XPath2Processor.Instance.Processor;
        }

        /// <summary>
        /// The outer key is the normalised base URI, which is empty for most expressions, and the
        /// inner key is the exact expression text. Texts that differ only in spacing therefore
        /// compile separately.
        /// </summary>
        protected IDictionary<string, IDictionary<string, IExpression>> expressions = new ConcurrentDictionary<string, IDictionary<string, IExpression>>();

        public Processor Processor => processor;


        /// <summary>
        /// Separate locks guard creating the manager, merging prefixes, adding a base URI bucket
        /// and adding an expression.
        /// </summary>
        private object createNamespacesLock = new object();
        private object addNamespacesMonitor = new object();
        private object expressionsAddMonitor = new object();
        private object expressionsDictAddMonitor = new object();
        public XmlNamespaceManager Namespaces { 
            get
            {
                if (namespaces == null)
                {
                    lock (createNamespacesLock)
                    {
                        if (namespaces == null)
                        {

                            // Seeded before it is published, so a reader that skips the lock never
                            // sees it without these prefixes.
                            XmlNamespaceManager seeded = new ThreadSafeXmlNamespaceManager(new ThreadSafeNameTable());
                            seeded.AddNamespace("xfi", "http://www.xbrl.org/2008/function/instance");
                            seeded.AddNamespace("fn", "http://www.w3.org/2005/xpath-functions");
                            seeded.AddNamespace("xbrli", "http://www.xbrl.org/2003/instance");
                            seeded.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");
                            namespaces = seeded;
                        }
                    }
                }
                return namespaces;
                
            }
            set
            {
                if (value != null)
                {
                    lock (addNamespacesMonitor)
                    {
                        //add namespace prefixes that are not yet known
                        var enumerator = value.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            if (enumerator.Current is string prefix)
                            {
                                // The empty prefix and xmlns are skipped, and a prefix that is
                                // already known keeps its existing URI. The assigned manager never
                                // replaces the shared one.
                                if (prefix != string.Empty && prefix != "xmlns" && !Namespaces.HasNamespace(prefix))
                                {
                                    string uri = value.LookupNamespace(prefix);
                                    if (uri != null)
                                    {
                                        Namespaces.AddNamespace(prefix, uri);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public virtual IExpression GetExpression(string expression, string baseURI="")
        {
            // The base URI is kept only when the expression calls static-base-uri. Otherwise it
            // is emptied, so identical expressions share one compiled instance across documents.
            if(baseURI!="")
            {
                if (!expression.Contains("static-base-uri"))
                {
                    baseURI = "";
                }
                else
                {
                    // For a path into a zip archive, the archive name is dropped and the inner
                    // path is joined to the archive's folder. On Windows,
                    // "C:\data\pkg.zip\inst\a.xml" has ".zip" at 11, so the folder is "C:\data"
                    // and the result is "C:\data\inst\a.xml". A ".zip" at index 0 is not treated
                    // this way.
                    int idx = baseURI.IndexOf(".zip");
                    if (idx > 0)
                    {
                        baseURI = Path.Combine(Path.GetDirectoryName(baseURI.Substring(0, idx + 4)), baseURI.Substring(idx + 4).TrimStart('/', '\\'));
                    }
                    baseURI = ("file:///" + baseURI.Replace("\\", "/"));
                }
            }
            IDictionary<string, IExpression> expressionsBaseURI;
            if (!expressions.TryGetValue(baseURI, out expressionsBaseURI))
            {
                lock (expressionsDictAddMonitor)
                {
	                if (!expressions.TryGetValue(baseURI, out expressionsBaseURI))
	                {
	                	expressionsBaseURI = new ConcurrentDictionary<string, IExpression>();
						expressions.Add(baseURI, expressionsBaseURI);
					}
				}
			}

            IExpression result;
            if (!expressionsBaseURI.TryGetValue(expression, out result))
            {
                lock(expressionsAddMonitor)
                {
                    if (!expressionsBaseURI.TryGetValue(expression, out result))
                    {
                        // The constructor compiles at once, so a compile error propagates from
                        // here and nothing is cached for that text.
                        result = new XPath2Expression(Processor, Namespaces, expression, baseURI);
                        expressionsBaseURI.Add(expression, result);
                    }
                }
            }

			return result;
        }

        /// <summary>
        /// Drops every cached expression; the namespace manager and its prefixes are kept.
        /// </summary>
        public void Clear()
        {
	        expressions?.Clear();
        }
        public void Dispose()
        {
	        Clear();
        }

    }
}
