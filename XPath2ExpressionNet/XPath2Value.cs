using Saxon.Api;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using XPath2ExpressionNet.Expression;
using XPath2ExpressionNet.Utilities;

namespace XPath2ExpressionNet
{
    /// <summary>
    /// Represents the result of evaluating an XPath2.0Expression.
    /// </summary>
    public class XPath2Value : IGetXdmValue
    {
        #region Constructor

        public XPath2Value(Saxon.Api.XdmValue value)
        {
            this.value = value;
        }
        public XPath2Value(string value)
        {
            this.value = new XdmAtomicValue(value);
        }

        public XPath2Value(Int64 value)
        {
            this.value = new XdmAtomicValue(value);
        }

        public XPath2Value(byte value)
        {
            this.value = new XdmAtomicValue(value);
        }

        public XPath2Value(decimal value)
        {
            this.value = new XdmAtomicValue(value);
        }

        public XPath2Value(float value)
        {
            this.value = new XdmAtomicValue(value);
        }

        public XPath2Value(double value)
        {
            this.value = new XdmAtomicValue(value);
        }

        public XPath2Value(bool value)
        {
            this.value = new XdmAtomicValue(value);
        }

        public XPath2Value(Uri value)
        {
            this.value = new XdmAtomicValue(value);
        }

        public XPath2Value(XmlQualifiedName value, XmlNamespaceManager namespaceManager)
        {
            // The prefix comes from namespaceManager. It is null when the URI has no bound prefix.
            QName qName = new QName(namespaceManager.LookupPrefix(value.Namespace), value.Namespace, value.Name);
            this.value = new XdmAtomicValue(qName);
        }

        public XPath2Value(IList<XdmItem> value)
        {
            this.value = new XdmValue(value);
        }

        public XPath2Value(DateTime value)
        {
            // Only the date part is kept as xs:date; the time of day and any offset are dropped.
            Value = new XdmAtomicValue(value.ToString("yyyy-MM-dd"), new QName("xs", "http://www.w3.org/2001/XMLSchema", "date"), XPath2Processor.Instance.Processor);
        }

        public XPath2Value(string value, string xmlDateType)
        {
            // xmlDateType is the local name of an XML Schema type, such as date or dateTime.
            this.value = new XdmAtomicValue(value, new QName("xs", "http://www.w3.org/2001/XMLSchema", xmlDateType), XPath2Processor.Instance.Processor);
        }
        #endregion

        private XdmValue value;

        /// <summary>
        /// The source value as an instance of XdmValue. Used to provide the data type returned by the underlying XPath processor.
        /// </summary>
        public XdmValue Value { 
            get { 
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public XdmValue GetXdmValue()
        {
            return value;
        }

        /// <summary>
        /// Get the results as a boolean.
        /// </summary>
        /// <returns>bool</returns>
        public bool GetBoolean()
        {
            return GetBoolean(XPath2Processor.Instance.Processor);
        }

        /// <summary>
        /// Get the results as a boolean.
        /// </summary>
        /// <param name="processor">The XPath2 Processor.</param>
        /// <returns>bool</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetBoolean(Processor processor)
        {
            try
            {
                //We need to pass a value to Load() so wrap this value in an expression that returns the bound variable.
                XPathCompiler compiler = processor.NewXPathCompiler();
                // A new one-variable expression is compiled on every call, just to apply the
                // effective boolean value rule. By that rule an empty sequence is false, a
                // non-empty string is true (even "false"), zero and NaN are false, and two or more
                // atomic items raise an error.
                compiler.DeclareVariable(new QName("vv1"));
                XPathSelector selector = compiler.Compile($"$vv1").Load();
                //Bind the value
                selector.SetVariable(new QName("vv1"), Value);
                //Eval as boolean. Don't need to specify a context because the selector is already bound to a value.
                return selector.EffectiveBooleanValue();
            }
            catch (Exception ex)
            {
                throw new XPath2Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Get the results as a string.
        /// </summary>
        /// <returns>Any value being returned as a string</returns>
        public string GetString()
        {
            if (Value is XdmEmptySequence) {
                return null;
            }
            if (Value is XdmAtomicValue xdmAtomicValue)
            {
                if (xdmAtomicValue.Value is QName qname)
                {
                    // A QName becomes "uri:local" with no prefix, so urn:a plus b gives "urn:a:b".
                    return qname.Uri + ":" + qname.LocalName;
                }
                else
                {
                    return xdmAtomicValue.GetStringValue();
                }
            }
            if (Value is XdmNode xdmNode)
            {
                switch(xdmNode.NodeKind)
                {
                    case System.Xml.XmlNodeType.Attribute:
                    case System.Xml.XmlNodeType.Text:
                    case System.Xml.XmlNodeType.Element:
                        // Element, attribute and text nodes give their string value; for an
                        // element this is all descendant text joined together. Other node kinds
                        // and multi-item sequences fall through to ToString.
                        return xdmNode.GetStringValue();
                        default:
                        break;
                }
            }

            return Value.ToString();
        }

        /// <summary>
        /// Get the results as a decimal.
        /// </summary>
        /// <returns>decimal</returns>
        public decimal? GetDecimal()
        {
            if (Value is XdmEmptySequence)
            {
                return new decimal?();
            }
            // A non-numeric string throws FormatException, which is not wrapped. XPath writes
            // numbers with a point whatever the thread's culture.
            return decimal.Parse(GetString(), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Get the results as an int?.
        /// </summary>
        /// <returns>int?</returns>
        public int? GetInt()
        {
            if (Value is XdmEmptySequence)
            {
                return new int?();
            }
            // Both "3.0" and values beyond the int range throw.
            return int.Parse(GetString(), System.Globalization.CultureInfo.InvariantCulture);
        }

        //http://www.datypic.com/sc/xsd/t-xsd_date.html
        /// <summary>
        /// Get the results as a DateTime?.
        /// Parse will handle most formats
        /// </summary>
        /// <returns>DateTime?</returns>
        public DateTime? GetDateTime()
        {
            if (Value is XdmEmptySequence)
            {
                return new DateTime?();
            }
            return DateTime.Parse(GetString(), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Get the results as a XmlQualifiedName.
        /// </summary>
        /// <returns>Any value being returned as a string</returns>
        public XmlQualifiedName GetXmlQName()
        {
            if (Value is XdmEmptySequence )
            {
                return null;
            }
            string value = null;
            if(Value is XdmAtomicValue xdmAtomicValue)
            {
                // A typed QName keeps its URI as the namespace; its prefix is dropped.
                if(xdmAtomicValue.Value is QName val)
                {
                    return new XmlQualifiedName(val.LocalName, val.Uri);
                }
                value = xdmAtomicValue.GetStringValue();
            }
            else if (Value is XdmNode)
            {
                // A name held in a node takes its namespace from the bindings in scope at that node.
                XPathCompiler compiler = XPath2Processor.Instance.Processor.NewXPathCompiler();
                compiler.DeclareVariable(new QName("vv1"));
                XPathSelector selector = compiler.Compile("resolve-QName(string($vv1), $vv1/ancestor-or-self::*[1])").Load();
                selector.SetVariable(new QName("vv1"), Value);
                var val = (selector.Evaluate() as XdmAtomicValue)?.Value as QName;
                return val == null ? null : new XmlQualifiedName(val.LocalName, val.Uri);
            }
            else
            {
                value = GetString();
            }

            var prefix = Utils.GetPrefix(value);
            
            return new XmlQualifiedName(Utils.GetLocalName(value), prefix);
        }

        /// <summary>
        /// Get a result as a managed type.
        /// </summary>
        /// <typeparam name="T">The Managed type to cast the result to.</typeparam>
        /// <returns>The Result.</returns>
        public T GetResult<T>()
        {
            // bool is checked first and uses the effective boolean value, so a string result of
            // "false" gives true.
            if(typeof(T)== typeof(bool))
            {
                return (T)(object)GetBoolean();
            }
            if (Value.Simplify is XdmEmptySequence)
            {
	            // An empty result gives null for reference types and nullable types, and zero or
	            // false for value types.
	            return default(T);
			}
            if (Value.Simplify is XdmAtomicValue atomicValue)
            {
                var res = "";
                if(atomicValue.Value is QName qn)
                {
                    res = qn.Uri + ":" + qn.LocalName;
                }
                else
                {
                    // Non-QName atomics are converted through the .NET value's ToString.
                    res = (atomicValue.Value?.ToString() ?? "");
                }
                if (typeof(T) == typeof(string))
                {
                    return ((T)(object)res);
                }

                // T must be a non-nullable IConvertible type, because Convert.ChangeType throws
                // InvalidCastException for Nullable<T>. Unparsable text throws FormatException.
                return (T)Convert.ChangeType(res, typeof(T));
            }
            if (Value.Simplify is XdmNode node)
            {
				switch (node.NodeKind)
                {
                    case System.Xml.XmlNodeType.Attribute:
                    case System.Xml.XmlNodeType.Text:
                    case System.Xml.XmlNodeType.Element:
                        if (typeof(T) == typeof(string))
                        {
                            return ((T)(object)node.StringValue);
                        }

                        return (T)Convert.ChangeType(node.StringValue, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                    default:
                        break;
                }
                
            }

            // Multi-item sequences and other node kinds are converted from ToString.
            return (T)Convert.ChangeType(Value.ToString(), typeof(T));
        }
    }
}
