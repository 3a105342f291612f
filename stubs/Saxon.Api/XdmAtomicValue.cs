// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.XPath;
using Wmhelp.XPath2;
using Wmhelp.XPath2.Value;

namespace Saxon.Api
{
    /// <summary>
    /// An atomic value, held as the typed value the XPath2 engine computes with.
    /// </summary>
    public class XdmAtomicValue : XdmItem
    {
        private static readonly XmlNameTable nameTable = new NameTable();

        private object typed;

        private XdmAtomicValue()
        {
        }

        public XdmAtomicValue(string value)
        {
            typed = value;
        }

        /// <summary>
        /// An xs:integer.
        /// </summary>
        public XdmAtomicValue(long value)
        {
            typed = (Integer)value;
        }

        public XdmAtomicValue(decimal value)
        {
            typed = value;
        }

        public XdmAtomicValue(float value)
        {
            typed = value;
        }

        public XdmAtomicValue(double value)
        {
            typed = value;
        }

        public XdmAtomicValue(bool value)
        {
            typed = value;
        }

        public XdmAtomicValue(Uri value)
        {
            typed = new AnyUriValue(value);
        }

        public XdmAtomicValue(QName value)
        {
            typed = new QNameValue(value.Prefix, value.LocalName, value.Uri, nameTable);
        }

        /// <summary>
        /// A value of the named type from its lexical text, cast by the engine as the type's
        /// constructor function would (so xs:date keeps a typed date).
        /// </summary>
        public XdmAtomicValue(string lexicalForm, QName type, Processor processor)
        {
            var namespaces = new XmlNamespaceManager(new NameTable());
            namespaces.AddNamespace("t", type.Uri);
            var vars = new Dictionary<XmlQualifiedName, object>();
            vars.Add(new XmlQualifiedName("v"), lexicalForm);
            // The engine's first compile must be XPathCompiler's own (see its static constructor).
            RuntimeHelpers.RunClassConstructor(typeof(XPathCompiler).TypeHandle);
            try
            {
                typed = XPath2Expression.Compile("t:" + type.LocalName + "($v)", namespaces).Evaluate(null, vars);
            }
            catch (Exception ex)
            {
                throw DynamicError.From(ex);
            }
        }

        internal static XdmAtomicValue FromTyped(object typed)
        {
            return new XdmAtomicValue { typed = typed };
        }

        /// <summary>
        /// The .NET value: string, long, decimal, double, float, bool, Uri or QName; the
        /// lexical text for other types such as xs:date.
        /// </summary>
        public object Value
        {
            get
            {
                switch (typed)
                {
                    case string s:
                        return s;
                    case UntypedAtomic u:
                        return u.Value;
                    case Integer i:
                        return (long)i;
                    case long _:
                    case decimal _:
                    case double _:
                    case float _:
                    case bool _:
                        return typed;
                    case int n:
                        return (long)n;
                    case short n:
                        return (long)n;
                    case sbyte n:
                        return (long)n;
                    case byte n:
                        return (long)n;
                    case ushort n:
                        return (long)n;
                    case uint n:
                        return (long)n;
                    case AnyUriValue uri:
                        return new Uri(uri.Value, UriKind.RelativeOrAbsolute);
                    case QNameValue qname:
                        return new QName(qname.Prefix, qname.NamespaceUri, qname.LocalName);
                    default:
                        return GetStringValue();
                }
            }
        }

        /// <summary>
        /// The value's text as XPath's string() gives it.
        /// </summary>
        public string GetStringValue()
        {
            return XPath2Convert.ToString(typed);
        }

        public override string ToString()
        {
            return GetStringValue();
        }

        internal override XPathItem ToXPathItem()
        {
            return new XPath2Item(typed);
        }

        internal override object ToXPath2()
        {
            return typed;
        }
    }
}
