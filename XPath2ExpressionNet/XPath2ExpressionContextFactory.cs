/*
 * Hands out one expression context per XmlNode and one per XdmItem. Each context is created on
 * first request, and the same instance is returned after that until Clear or Dispose empties both
 * caches. Without a processor argument, the shared XPath2Processor instance is used.
 */
using Saxon.Api;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml;

namespace XPath2ExpressionNet
{
	public class XPath2ExpressionContextFactory : IExpressionContextFactory, IDisposable
    {
        private Processor processor;
        public XPath2ExpressionContextFactory(Processor processor = null)
        {
            this.processor = processor ?? XPath2Processor.Instance.Processor;
        }
        /// <summary>
        /// Keys compare by the key type's own equality. For XmlNode that is reference identity, so
        /// two equal-looking nodes get separate contexts.
        /// </summary>
        IDictionary<XmlNode, IExpressionContext> contexts = new ConcurrentDictionary<XmlNode, IExpressionContext>();
        IDictionary<XdmValue, IExpressionContext> contextsXdmItem = new ConcurrentDictionary<XdmValue, IExpressionContext>();

        public Processor Processor { get => processor; }

        /// <summary>
        /// One lock serves both caches, so adding to either one blocks adding to the other.
        /// </summary>
        private object contextsAddMonitor = new object();

        public IExpressionContext GetExpressionContext(XmlNode context)
        {
            IExpressionContext exprContext = null;

            // Fast path without the lock. The second lookup under the lock stops two callers from
            // both adding the same key, since IDictionary.Add throws on a duplicate.
            if(contexts.TryGetValue(context, out exprContext))
            {
                return exprContext;
            }
            lock(contextsAddMonitor)
            {
                if (!contexts.TryGetValue(context, out exprContext))
                {
                    exprContext = new XPath2ExpressionContext(Processor, context);
                    contexts.Add(context, exprContext);
                }
            }
            
            return exprContext;
        }

        public IExpressionContext GetExpressionContext(XdmItem context)
        {
            IExpressionContext exprContext = null;

            if (contextsXdmItem.TryGetValue(context, out exprContext))
            {
                return exprContext;
            }
            lock (contextsAddMonitor)
            {
                if (!contextsXdmItem.TryGetValue(context, out exprContext))
                {
                    // Goes through the XdmItem constructor, so the item is used as given and no
                    // document is built for it.
                    exprContext = new XPath2ExpressionContext(Processor, context);
                    contextsXdmItem.Add(context, exprContext);
                }
            }
            return exprContext;
        }
        public void Clear()
        {
	        contexts?.Clear();
	        contextsXdmItem?.Clear();
        }
        /// <summary>
        /// Only empties the caches; the processor is not disposed.
        /// </summary>
        public void Dispose()
        {
            Clear();
        }
    }
}
