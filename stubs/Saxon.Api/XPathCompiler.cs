// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Wmhelp.XPath2;
using Wmhelp.XPath2.AST;
using Wmhelp.XPath2.Value;

namespace Saxon.Api
{
    /// <summary>
    /// Holds the static context (base URI, namespaces, declared variables) and compiles
    /// expressions in it with the XPath2 engine.
    /// </summary>
    public class XPathCompiler
    {
        private const string FunctionNamespace = "http://www.w3.org/2005/xpath-functions";

        /// <summary>
        /// The base URI of each compiled expression, by the engine's context of that expression.
        /// </summary>
        private static readonly ConditionalWeakTable<XPath2Context, string> baseUris = new ConditionalWeakTable<XPath2Context, string>();

        static XPathCompiler()
        {
            // fn:static-base-uri() answers from the compiler that compiled the expression.
            FunctionTable.Inst.Add(FunctionNamespace, "static-base-uri", 0, XPath2ResultType.AnyUri,
                (context, provider, args) =>
                {
                    string baseUri;
                    if (baseUris.TryGetValue(context, out baseUri) && !string.IsNullOrEmpty(baseUri))
                    {
                        return new AnyUriValue(baseUri);
                    }
                    return Undefined.Value;
                }, false);
            // The engine fills its character table at its first compile without holding readers back: compile once here, before any thread can.
            XPath2Expression.Compile("1");
        }

        private readonly Processor processor;

        private readonly XmlNamespaceManager namespaces = new XmlNamespaceManager(new NameTable());

        private readonly HashSet<XmlQualifiedName> declaredVariables = new HashSet<XmlQualifiedName>();

        internal XPathCompiler(Processor processor)
        {
            this.processor = processor;
        }

        public string BaseUri { get; set; }

        /// <summary>
        /// Binds a prefix; a binding already in place (such as xml or xmlns) is left as it is.
        /// </summary>
        public void DeclareNamespace(string prefix, string uri)
        {
            if (namespaces.LookupNamespace(prefix) != uri)
            {
                namespaces.AddNamespace(prefix, uri);
            }
        }

        public void DeclareVariable(QName name)
        {
            declaredVariables.Add(name.ToXmlQualifiedName());
        }

        /// <summary>
        /// Compiles the expression. Casts of a literal (such as xs:date("2023-05-30")) are
        /// evaluated at once, so an invalid literal fails here.
        /// </summary>
        public XPathExecutable Compile(string source)
        {
            XPath2Expression expression = XPath2Expression.Compile(source, namespaces);
            baseUris.AddOrUpdate(expression.ExpressionTree.Context, BaseUri ?? "");

            var referenced = new HashSet<XmlQualifiedName>();
            Exception constantError = null;
            Visit(expression.ExpressionTree, referenced, ref constantError);
            if (constantError != null)
            {
                throw DynamicError.From(constantError);
            }
            return new XPathExecutable(expression, new HashSet<XmlQualifiedName>(declaredVariables), referenced);
        }

        /// <summary>
        /// Walks the expression tree from its root: collects the variables it reads and
        /// evaluates each cast of a literal, keeping the first error.
        /// </summary>
        private static void Visit(AbstractNode node, ISet<XmlQualifiedName> referenced, ref Exception constantError)
        {
            if (node is VarRefNode varRef)
            {
                referenced.Add(varRef.QNVarName);
            }
            else if (constantError == null && node is UnaryOperatorNode unary && !unary.IsLeaf && unary.Count == 1 && unary[0] is ValueNode)
            {
                try
                {
                    unary.Execute(null, new object[0]);
                }
                catch (Exception ex)
                {
                    constantError = ex;
                }
            }
            if (!node.IsLeaf)
            {
                for (int i = 0; i < node.Count; i++)
                {
                    Visit(node[i], referenced, ref constantError);
                }
            }
        }
    }
}
