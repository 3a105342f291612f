using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

using Saxon.Api;
using System.Collections.Concurrent;

using XPath2ExpressionNet.Utilities;
using XPath2ExpressionNet.Expression;

namespace XPath2ExpressionNet
{
    /// <summary>
    /// Represents a Compiled XPath2 Expression.
    /// </summary>
    public class XPath2Expression : IExpression
    {
        #region Protected Properties

        /// <summary>
        /// Raw expression text; the factory caches instances under this exact string, before any
        /// rewriting done in GetSelector.
        /// </summary>
        protected  string expression;

        protected IList<XmlQualifiedName> variableNames;

        protected Processor processor;

        protected XPathSelector selector;

        protected XPathCompiler compiler;

        protected XmlNamespaceManager namespaces;

        protected string baseURI = "";

        /// <summary>
        /// Context whose item was last set on the selector. ContextItem is only reassigned when a
        /// different context object arrives.
        /// </summary>
        private IExpressionContext context;

        /// <summary>
        /// Results per context. Only used when the expression has no variables, since only then
        /// does the result depend on the context item alone.
        /// </summary>
        protected IDictionary<IExpressionContext, XPath2Value> _results = new ConcurrentDictionary<IExpressionContext,XPath2Value>();

        #endregion

        #region Constructors

        /// <summary>
        /// Create an expression but do not evaluate it.
        /// </summary>
        /// <param name="processor"> Use to compile the expression.</param>
        /// <param name="namespaces">Used to bind any namespaces specified in the expression.</param>
        /// <param name="expression">The XPath2 expression</param>
        public XPath2Expression(Processor processor, XmlNamespaceManager namespaces, string expression, string baseURI="" )
        {
            this.expression = expression;
            this.namespaces = namespaces;
            this.processor = processor;
            this.baseURI = baseURI;
            // Must run before GetSelector, because DeclareVariables reads variableNames to declare
            // each variable on the compiler.
            variableNames = GetVaribles(namespaces, expression);
            GetSelector();
        }

        /// <summary>
        /// Builds a new compiler, sets the base URI if one is given, declares namespaces and
        /// variables, then compiles. The text is passed through the Utils rewrites first. Two
        /// compile errors are recognised by their message text and retried once.
        /// </summary>
        protected void GetSelector()
        {
            compiler = processor.NewXPathCompiler();
            if(!string.IsNullOrEmpty(baseURI))
            {
                compiler.BaseUri = baseURI;
            }

            DeclareVariables();
            try
            {
                selector = compiler.Compile(Utils.CheckSelectorExpression(Utils.InsertXsdate(expression))).Load();
            }
            catch(Exception ex)
            {
                // Retries with concept-label renamed to concept-label-string. This depends on the
                // exact wording of the processor's error message.
                if (ex.Message.StartsWith("An untyped atomic value cannot be converted to a QName or NOTATION as required for the first argument of concept-label()"))
                {
                    selector = compiler.Compile(Utils.CheckSelectorExpression(Utils.InsertXsdate(expression.Replace("concept-label","concept-label-string")))).Load();
                }
                else if (ex.Message.StartsWith("Invalid date") && ex.Message.EndsWith("must be two digits)"))
                {
                    //xs:date("2023-5-30")
                    int idx = ex.Message.IndexOf('"');
                    int idx2 = ex.Message.IndexOf('"', idx+1);
                    string date = ex.Message.Substring(idx + 1, idx2 - idx - 1);
                    string[] parts = date.Split('-');
                    // Takes the quoted literal out of the message, splits it on '-' and left-pads
                    // month and day to two digits, so 5 becomes 05; the whole expression is then
                    // compiled with the padded date in its place.
                    selector = compiler.Compile(Utils.CheckSelectorExpression(Utils.InsertXsdate(expression)).Replace(date, $"{parts[0]}-{parts[1].PadLeft(2,'0')}-{parts[2].PadLeft(2, '0')}")).Load();
                }
                else
                {
                    // Any other compile error leaves the constructor unwrapped, so the factory
                    // caches nothing.
                    throw;
                }
            }
        }

        /// <summary>
        /// Resolves each variable's prefix through namespaces. An unprefixed name gets the empty
        /// namespace, and so does a prefix with no binding, because XmlQualifiedName turns a null
        /// namespace into an empty one.
        /// </summary>
        protected IList<XmlQualifiedName> GetVaribles(XmlNamespaceManager namespaces, string expression)
        {
            List<XmlQualifiedName> variableNames = new List<XmlQualifiedName>();
            var xpvs = Utils.GetVaribles(expression);
            foreach (var item in xpvs)
            {
                XmlQualifiedName xqname=null;
                string prefix = Utils.GetPrefix(item);
                if (prefix.Length > 0)
                {
                    xqname = new XmlQualifiedName(Utils.GetLocalName(item), namespaces.LookupNamespace(prefix));
                }
                else
                {
                    xqname = new XmlQualifiedName(item);
                }
                variableNames.Add(xqname);
            }

            return variableNames;
        }

        protected void DeclareVariables()
        {
            // Declares every non-empty prefix. The default (empty) prefix is never declared.
            var enumerator = namespaces.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is string prefix)
                {
                    if (prefix != string.Empty)
                    {
                        string uri = namespaces.LookupNamespace(prefix);
                        compiler.DeclareNamespace(prefix, uri);
                    }
                }
            }

            foreach (var variableName in variableNames)
            {
                compiler.DeclareVariable(new QName(namespaces.LookupPrefix(variableName.Namespace), variableName.Namespace, variableName.Name));
            }
        }

        /// <summary>
        /// Decides whether results are cached per context (no variables) or evaluated on every
        /// call.
        /// </summary>
        public bool HasVariables => (variableNames?.Count() ?? 0) > 0;

        /// <summary>
        /// Used to bind variables within an expression when an Evalution is needed
        /// </summary>
        /// <param name="expressionVariables"></param>
        public void BindVariables(IList<IExpressionVariable> expressionVariables)
        {
            foreach (var expressionVariable in expressionVariables)
            {
                // Names the expression does not reference are ignored. Values stay set on the
                // shared selector until overwritten, so a later call that omits a variable still
                // sees the earlier value.
                if (variableNames.Contains(expressionVariable.Name))
                {
                    //For those variables we are binding declare
                    selector.SetVariable(new QName(namespaces.LookupPrefix(
                        expressionVariable.Name.Namespace), expressionVariable.Name.Namespace, expressionVariable.Name.Name), expressionVariable.GetXdmValue());
                }
            }
        }

        private object evaluateExpressionMonitor = new object();

        /// <summary>
        /// Evaluates an XPath expression
        /// </summary>
        /// <param name="context">The context in which to evaluate the expression. Defines the ContextItem, ContextPosition and ContextSize properties of the selector.</param>
        /// <param name="expressionVariables"> The</param>
        /// <returns>The Result of the Evaluation. If the expression returns an empty sequence "()", then the function returns null</returns>
        public XPath2Value EvaluateExpression(IExpressionContext context, IList<IExpressionVariable> expressionVariables = null)
        {
            // The selector, its context item and its bindings are shared per instance, so the
            // cache check, binding and evaluation all happen under one lock.
            lock (evaluateExpressionMonitor)
            {
                try
                {
                    XPath2Value result;

                    if (!HasVariables)
                    {
                        if (_results.TryGetValue(context, out result))
                        {
                            return result;
                        }
                    }
                    if (HasVariables && expressionVariables != null)
                    {
                        BindVariables(expressionVariables);
                    }
                    // The comparison is by reference, because operator != on an interface type is
                    // reference equality.
                    if (this.context != context)
                    {
                        selector.ContextItem = context.GetXdmItem();
                        this.context = context; 
                    }
                    try
                    {
                        result = new XPath2Value(selector.Evaluate());
                    }
                    catch (DynamicError ex)
                    {
                        if (ex.Message.StartsWith("No value has been supplied for variable"))
                        {
                            // Every declared variable the caller did not supply is bound to an
                            // empty-string atomic value, then the expression is evaluated once
                            // more. These defaults stay bound for later calls.
                            var itemsToBind = variableNames.Where(p => !(expressionVariables?.Any(pp => pp.Name.Equals(p)) ?? false)).ToList();
                            var otherBindings = new List<IExpressionVariable>();
                            foreach (var item in itemsToBind)
                            {
                                var expressionVariable = new XPath2ExpressionVariable(item, new XPath2XdmValueAdapter(new XdmAtomicValue("")), false);
                                otherBindings.Add(expressionVariable);
                            }
                            BindVariables(otherBindings);
                            result = new XPath2Value(selector.Evaluate());
                        }
                        else if (ex.Message.StartsWith("Invalid date") && ex.Message.EndsWith("must be two digits)"))
                        {
                            //xs:date("2023-5-30")
                            int idx = ex.Message.IndexOf('"');
                            int idx2 = ex.Message.IndexOf('"', idx + 1);
                            string date = ex.Message.Substring(idx + 1, idx2 - idx - 1);
                            string[] parts = date.Split('-');
                            string padded = $"{parts[0]}-{parts[1].PadLeft(2, '0')}-{parts[2].PadLeft(2, '0')}";

                            // Fresh selector, built on the same compiler: the whole expression with
                            // the padded date in its place when the date is written in it, else
                            // (the date was built from data) the padded date literal alone. The
                            // caller's variables are bound to it again, and the context item set.
                            var selector2 = compiler.Compile(expression.Contains(date) ? Utils.CheckSelectorExpression(Utils.InsertXsdate(expression)).Replace(date, padded) : $"xs:date(\"{padded}\")").Load();
                            selector2.ContextItem = selector.ContextItem;
                            foreach (var expressionVariable in expressionVariables ?? new List<IExpressionVariable>())
                            {
                                if (variableNames.Contains(expressionVariable.Name))
                                {
                                    //For those variables we are binding declare
                                    selector2.SetVariable(new QName(namespaces.LookupPrefix(
                                        expressionVariable.Name.Namespace), expressionVariable.Name.Namespace, expressionVariable.Name.Name), expressionVariable.GetXdmValue());
                                }
                            }
                            result = new XPath2Value(selector2.Evaluate());
                        }
                        else
                        {
                            throw;
                        }
                    }

                    if (!HasVariables)
                    {
                        // Add would throw on a duplicate key. It cannot happen here, because a hit
                        // for this context already returned earlier inside the same lock.
                        _results.Add(context, result);
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    // Every failure, including those from the retries, surfaces as XPath2Exception
                    // with the original message.
                    throw new XPath2Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Evaluates an XPath expression
        /// </summary>
        /// <typeparam name="T">The manage type of the result of the expression</typeparam>
        /// <param name="context">The context in which to evaluate the expression. Defines the ContextItem, ContextPosition and ContextSize properties of the selector.</param>
        /// <param name="expressionVariables"> The</param>
        /// <returns>The Result of the Evaluation. If the expression returns an empty sequence "()", then the function returns null</returns>
        public T EvaluateExpression<T>(IExpressionContext context, IList<IExpressionVariable> expressionVariables = null)
        {
            return EvaluateExpression(context, expressionVariables).GetResult<T>();
        }

        /// <summary>
        /// Get the list of expression names bound to an expression.
        /// </summary>
        /// <returns>IList<string></returns>
        public IList<XmlQualifiedName> GetExpressionVariableNames()
        {
            // Returns a new empty list rather than null when there are no variables.
            if (!HasVariables)
            {
                return new List<XmlQualifiedName>();
            }
            return variableNames;
        }

        #endregion
    }
}
