/*
 * Holds one Saxon Processor for the whole program, built once when the type is first used and
 * reached through Instance. Its XML resolver uses the system's default web proxy and the current
 * credentials.
 */
using Saxon.Api;
using System.Xml;
using XPath2ExpressionNet.Utilities;
using System.Net;

namespace XPath2ExpressionNet
{
    public class XPath2Processor : IProcessor
    {
        private XPath2Processor() {
            this.processor = new Processor();

			ThreadSafeXmlUrlResolver threadSafeXmlUrlResolver = new ThreadSafeXmlUrlResolver();
			threadSafeXmlUrlResolver.Proxy = WebRequest.DefaultWebProxy;
			threadSafeXmlUrlResolver.Credentials = CredentialCache.DefaultCredentials;
			this.processor.XmlResolver = threadSafeXmlUrlResolver;
		}

        Processor processor;

        public Processor Processor { get => processor; }

        private static readonly XPath2Processor instance = new XPath2Processor();
        public static XPath2Processor Instance { get=> instance; }
        
    }
}
