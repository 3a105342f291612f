using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace XPath2ExpressionNet.Utilities
{
    /// <summary>
    /// Text helpers for expressions: operator rewriting, bare dates, variable references and
    /// prefixed names.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// One shared checker, so its regexes are compiled once.
        /// </summary>
        private static readonly SelectorExpressionChecker selectorExpressionChecker = new SelectorExpressionChecker();

        /// <summary>
        /// An expression that is only a date such as 2018-01-01 or 2023-5-30.
        /// </summary>
        private static readonly Regex bareDate = new Regex(@"^\s*(?<date>\d{4}-\d{1,2}-\d{1,2})\s*$", RegexOptions.Compiled);

        /// <summary>
        /// $name or $prefix:name.
        /// </summary>
        private static readonly Regex variableReference = new Regex(@"\$(?<name>[\p{L}_][\p{L}\p{Nd}_.\-]*(:[\p{L}_][\p{L}\p{Nd}_.\-]*)?)", RegexOptions.Compiled);

        /// <summary>
        /// Rewrites eq ne lt gt le ge into = != &lt; &gt; &lt;= &gt;=.
        /// </summary>
        public static string CheckSelectorExpression(string expression)
        {
            return selectorExpressionChecker.Check(expression);
        }

        /// <summary>
        /// Wraps an expression that is only a date literal as xs:date("…"); any other
        /// expression is given back as it is.
        /// </summary>
        public static string InsertXsdate(string expression)
        {
            if (expression == null)
            {
                return expression;
            }
            Match match = bareDate.Match(expression);
            if (match.Success)
            {
                return $"xs:date(\"{match.Groups["date"].Value}\")";
            }
            return expression;
        }

        /// <summary>
        /// The variables the expression references, without $, each once, in order of first use.
        /// </summary>
        public static IList<string> GetVaribles(string expression)
        {
            List<string> variables = new List<string>();
            if (string.IsNullOrEmpty(expression))
            {
                return variables;
            }
            foreach (Match match in variableReference.Matches(expression))
            {
                string name = match.Groups["name"].Value;
                if (!variables.Contains(name))
                {
                    variables.Add(name);
                }
            }
            return variables;
        }

        /// <summary>
        /// The part before ':' or "".
        /// </summary>
        public static string GetPrefix(string name)
        {
            int idx = name.IndexOf(':');
            return idx < 0 ? "" : name.Substring(0, idx);
        }

        /// <summary>
        /// The part after ':' or the whole name.
        /// </summary>
        public static string GetLocalName(string name)
        {
            int idx = name.IndexOf(':');
            return idx < 0 ? name : name.Substring(idx + 1);
        }

        /// <summary>
        /// The first item that is a T, or default.
        /// </summary>
        public static T GetFirst<T>(IEnumerator enumerator)
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is T item)
                {
                    return item;
                }
            }
            return default(T);
        }
    }
}
