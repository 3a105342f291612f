// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System;
using System.Collections.Generic;
using System.Xml;
using Wmhelp.XPath2;

namespace Saxon.Api
{
    /// <summary>
    /// Evaluates a compiled expression with a context item and variable values.
    /// </summary>
    public class XPathSelector
    {
        private readonly XPath2Expression expression;

        private readonly ISet<XmlQualifiedName> declaredVariables;

        private readonly ISet<XmlQualifiedName> referencedVariables;

        private readonly Dictionary<XmlQualifiedName, XdmValue> values = new Dictionary<XmlQualifiedName, XdmValue>();

        internal XPathSelector(XPath2Expression expression, ISet<XmlQualifiedName> declaredVariables, ISet<XmlQualifiedName> referencedVariables)
        {
            this.expression = expression;
            this.declaredVariables = declaredVariables;
            this.referencedVariables = referencedVariables;
        }

        public XdmItem ContextItem { get; set; }

        /// <summary>
        /// Sets a variable's value; the variable is found by namespace URI and local name.
        /// </summary>
        public void SetVariable(QName name, XdmValue value)
        {
            values[name.ToXmlQualifiedName()] = value;
        }

        /// <summary>
        /// The result: the empty sequence for (), the item itself for one item, else a sequence.
        /// </summary>
        public XdmValue Evaluate()
        {
            try
            {
                return XdmValue.FromXPath2(Run());
            }
            catch (Exception ex)
            {
                throw DynamicError.From(ex);
            }
        }

        /// <summary>
        /// The effective boolean value of the result.
        /// </summary>
        public bool EffectiveBooleanValue()
        {
            try
            {
                object result = Run();
                // The engine gives () as Undefined, which its own rule does not take.
                return !(result is Undefined) && CoreFuncs.GetBooleanValue(result);
            }
            catch (Exception ex)
            {
                throw DynamicError.From(ex);
            }
        }

        private object Run()
        {
            var vars = new Dictionary<XmlQualifiedName, object>();
            foreach (var name in referencedVariables)
            {
                XdmValue value;
                if (values.TryGetValue(name, out value))
                {
                    vars.Add(name, value.ToXPath2());
                }
                else if (declaredVariables.Contains(name))
                {
                    throw new DynamicError($"No value has been supplied for variable ${(name.Namespace.Length > 0 ? "Q{" + name.Namespace + "}" : "")}{name.Name}");
                }
            }
            IContextProvider provider = ContextItem == null ? null : new NodeProvider(ContextItem.ToXPathItem());
            return expression.Evaluate(provider, vars);
        }
    }
}
