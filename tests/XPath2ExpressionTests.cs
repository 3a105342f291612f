/*
 * Tests XPath2ExpressionFactory and its results against a small XBRL-like DOM whose root element
 * is the context item. xUnit builds a new instance for each test, so the factory and its cache
 * start empty each time. Eval compiles through that shared factory and evaluates, with or without
 * variables. The cases cover namespace merging, variable binding, conversion of results to .NET
 * values, rewrites of comparisons and date literals, static base URI keying, error wrapping, and
 * the thread-safe namespace manager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Saxon.Api;
using Xunit;
using XPath2ExpressionNet;
using XPath2ExpressionNet.Expression;
using XPath2ExpressionNet.Utilities;

namespace Tests
{
    public class XPath2ExpressionTests
    {
        private class Factory : XPath2ExpressionFactory
        {
            /// <summary>
            /// Totals the entries of every collection in the inherited expressions cache, giving
            /// the number of compiled expressions it holds.
            /// </summary>
            public int Cached => expressions.Values.Sum(d => d.Count);
        }

        private readonly Factory factory = new Factory();
        private readonly IExpressionContext context;

        public XPath2ExpressionTests()
        {
            var doc = new XmlDocument();
            // The root holds a context with id c1, m:v = 42, m:q whose text is the QName m:v, and
            // m:d = 3.5.
            doc.LoadXml("<xbrli:xbrl xmlns:xbrli='http://www.xbrl.org/2003/instance' xmlns:m='urn:m'><xbrli:context id='c1'/><m:v>42</m:v><m:q>m:v</m:q><m:d>3.5</m:d></xbrli:xbrl>");
            context = new XPath2ExpressionContextFactory().GetExpressionContext(doc.DocumentElement);
            // Only m is added; the first test shows the factory already resolves xbrli.
            factory.Namespaces.AddNamespace("m", "urn:m");
        }

        private XPath2Value Eval(string expression, params IExpressionVariable[] variables)
        {
            // With no variables, null is passed instead of an empty array.
            return factory.GetExpression(expression).EvaluateExpression(context, variables.Length > 0 ? variables : null);
        }

        private static IExpressionVariable Var(string local, string ns, XPath2Value value)
        {
            return new XPath2ExpressionVariable(new XmlQualifiedName(local, ns), value);
        }

        [Fact]
        public void SeededPrefixOnDomNode_CachedResult_MergedNamespaces()
        {
            Assert.Equal("c1", Eval("xbrli:context/@id").GetString());
            // Evaluating the same expression twice returns the very same result object.
            Assert.Same(Eval("xbrli:context"), Eval("xbrli:context"));

            var ns = new XmlNamespaceManager(new NameTable());
            ns.AddNamespace("q", "urn:m");
            ns.AddNamespace("xbrli", "urn:other");
            // Assigning a manager merges its bindings into the factory's: q is added, and the
            // existing xbrli binding is kept over urn:other.
            factory.Namespaces = ns;
            Assert.Equal(43, Eval("q:v + 1").GetInt());
            Assert.Equal("http://www.xbrl.org/2003/instance", factory.Namespaces.LookupNamespace("xbrli"));
        }

        [Fact]
        public void Variables_BoundByName_UnboundRetriedAsEmptyString()
        {
            // $m:x is matched by namespace and local name: 5 * 2 = 10, joined with "a", gives
            // "10a".
            Assert.Equal("10a", Eval("concat($m:x * 2, $y)", Var("x", "urn:m", new XPath2Value(5L)), Var("y", "", new XPath2Value("a"))).GetString());
            // $z is unbound, and the expression is retried with it as an empty string, giving "[]"
            // instead of an error.
            Assert.Equal("[]", Eval("concat('[', $z, ']')").GetString());
        }

        [Fact]
        public void Results_ReadAsDotNetValues()
        {
            // Effective boolean value: any non-empty string is true even when its text is 'false',
            // and the empty sequence is false.
            Assert.True(Eval("'false'").GetBoolean());
            Assert.False(Eval("()").GetBoolean());
            // GetString of a QName joins the namespace URI and the local name with a colon, so
            // urn:a and b give urn:a:b.
            Assert.Equal("urn:a:b", Eval("fn:QName('urn:a', 'p:b')").GetString());
            Assert.Equal(new XmlQualifiedName("b", "urn:a"), Eval("fn:QName('urn:a', 'p:b')").GetXmlQName());
            // A plain string is split at the colon with the prefix put in the namespace slot,
            // while the text of m:q has its prefix resolved to urn:m.
            Assert.Equal(new XmlQualifiedName("b", "p"), Eval("'p:b'").GetXmlQName());
            Assert.Equal(new XmlQualifiedName("v", "urn:m"), Eval("m:q").GetXmlQName());
            Assert.Equal(3.5m, Eval("1.75 * 2").GetDecimal());
            CultureInfo culture = CultureInfo.CurrentCulture;
            // ru-RU uses a comma as the decimal separator, so these lines check that decimal reads
            // do not depend on the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                Assert.Equal(3.5m, Eval("1.75 * 2").GetDecimal());
                Assert.Equal(3.5m, factory.GetExpression("m:d").EvaluateExpression<decimal>(context));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(42, Eval("m:v").GetInt());
            Assert.Null(Eval("()").GetInt());
            Assert.Equal(new DateTime(2020, 2, 29), Eval("xs:date('2020-02-29')").GetDateTime());
            Assert.Equal(7, factory.GetExpression("3 + 4").EvaluateExpression<int>(context));
            Assert.Equal("42", factory.GetExpression("m:v").EvaluateExpression<string>(context));
            // The empty sequence gives null for string and for GetInt, but 0 for
            // EvaluateExpression<int>.
            Assert.Null(factory.GetExpression("()").EvaluateExpression<string>(context));
            Assert.Equal(0, factory.GetExpression("()").EvaluateExpression<int>(context));

            var date = new XPath2Value(new DateTime(2021, 3, 4, 15, 6, 7));
            // A DateTime is taken as an xs:date, so 15:06:07 is dropped and adding P1D gives
            // 2021-03-05.
            Assert.Equal("2021-03-04", date.GetString());
            Assert.Equal("2021-03-05", Eval("$d + xs:dayTimeDuration('P1D')", Var("d", "", date)).GetString());
        }

        [Fact]
        public void Rewrites_ComparisonsAndDates()
        {
            // eq on a two-item sequence would fail; the rewrite makes it a general comparison.
            var pair = new XPath2Value(new List<XdmItem> { new XdmAtomicValue(1L), new XdmAtomicValue(2L) });
            // After the rewrite, (1, 2) = 2 is true because one item matches.
            Assert.True(Eval("$a eq $b", Var("a", "", pair), Var("b", "", new XPath2Value(2L))).GetBoolean());
            Assert.True(Eval("$freq eq 'M'", Var("freq", "", new XPath2Value("M"))).GetBoolean());

            // A bare date is read as a date literal, not as 2018 - 1 - 1 = 2016.
            Assert.Equal("2018-01-01", Eval("2018-01-01").GetString());
            // Single-digit months and days are padded, so 2023-5-30 becomes 2023-05-30 and
            // 2023-6-1 compares as 2023-06-01.
            Assert.Equal("2023-05-30", Eval("2023-5-30").GetString());
            Assert.Equal("true", Eval("xs:date('2023-6-1') gt xs:date('2023-05-30')").GetString());
            Assert.Equal("true", Eval("xs:date(string('2023-6-1')) gt xs:date('2023-05-30')").GetString());
            Assert.Equal("2023-05-30", Eval("xs:date(concat('2023-', '5', '-30'))").GetString());
            // Padding also applies to dates built at run time, so parts 7 and 3 give 2023-07-03.
            Assert.Equal("2023-07-03", Eval("xs:date(concat('2023-', $m, '-', $d))", Var("m", "", new XPath2Value("7")), Var("d", "", new XPath2Value("3"))).GetString());
        }

        [Fact]
        public void StaticBaseUri_OnlyWhenCalled_ZipFolded()
        {
            Assert.Equal("file:///tax/dir/f.xsd", factory.GetExpression("fn:static-base-uri()", "tax/a.zip/dir/f.xsd").EvaluateExpression(context).GetString());
            // The base URI becomes part of the cache key only when the expression calls
            // static-base-uri; otherwise one compiled expression is shared.
            Assert.Same(factory.GetExpression("1 + 1"), factory.GetExpression("1 + 1", "tax/f.xsd"));
            Assert.NotSame(factory.GetExpression("static-base-uri()", "tax/f.xsd"), factory.GetExpression("static-base-uri()", "tax/g.xsd"));
        }

        [Fact]
        public void Errors_CompileNotCached_EvaluationWrapped()
        {
            // A syntax error throws from GetExpression, and the cache stays empty.
            Assert.ThrowsAny<Exception>(() => factory.GetExpression("1 +"));
            Assert.Equal(0, factory.Cached);
            // '42x' cannot be cast to xs:integer, and Saxon's DynamicError arrives wrapped in
            // XPath2Exception.
            var ex = Assert.Throws<XPath2Exception>(() => Eval("xs:integer(concat(m:v, 'x'))"));
            Assert.IsType<DynamicError>(ex.InnerException);
        }

        [Fact]
        public void ThreadSafeNamespaceManager_Maps()
        {
            var ns = new ThreadSafeXmlNamespaceManager(new ThreadSafeNameTable());
            // Binding the empty prefix to urn:d does not take effect: "" still maps to the empty
            // namespace, and urn:d has no prefix.
            ns.AddNamespace("", "urn:d");
            ns.AddNamespace("p", "");
            // Rebinding p from the empty namespace to urn:p leaves urn:p as the mapping in both
            // directions.
            ns.AddNamespace("p", "urn:p");
            Assert.Equal("", ns.LookupNamespace(""));
            Assert.Null(ns.LookupPrefix("urn:d"));
            Assert.Equal("urn:p", ns.LookupNamespace("p"));
            Assert.Equal("p", ns.LookupPrefix("urn:p"));
            // Removing that pair leaves p unbound, and lookup then gives null.
            ns.RemoveNamespace("p", "urn:p");
            Assert.Null(ns.LookupNamespace("p"));
        }
    }
}
