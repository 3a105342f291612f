/*
 * Rewrites the comparison words eq, ne, lt, gt, le and ge in an expression into =, !=, <, >, <=
 * and >=. The constructor builds one compiled regex and one replacement per word. Check then
 * applies them one after another, each to the result of the one before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace XPath2ExpressionNet.Utilities
{
    /// <summary>
    /// Based on MS docs but too specific to work correctly with XPath 2.0 frankly.
    /// https://docs.microsoft.com/en-us/sql/xquery/semantic-differences-from-xpath?view=sql-server-2017
    /// https://www.ibm.com/support/knowledgecenter/en/SSEPGG_9.7.0/com.ibm.db2.luw.xml.doc/doc/c0052025.html
    /// </summary>
    sealed internal class SelectorExpressionChecker
    {
        //http://msdn.microsoft.com/en-us/library/ms189646(v=sql.110).aspx
        private const string PATTERN_COMPARISON_TEMPLATE = @"(?<before>[\}},\\,\s,\)]){0}(?<after>[\{{,\\,\s,\(,\$])";
        private const string PATTERN_REPLACEMENT_TEMPLATE = @"${{before}}{0}${{after}}";

        /// <summary>
        /// Paired by index with operators, so both arrays must keep the same length and order.
        /// </summary>
        private readonly string[] charOperators = new string[] { "eq", "ne", "lt", "gt", "le", "ge" };
        private readonly string[] operators = new string[] { "=", "!=", "<", ">", "<=", ">=" };

        private readonly Dictionary<string, Tuple<Regex, string>> _patternCols= new Dictionary<string, Tuple<Regex, string>>();

        internal SelectorExpressionChecker()
        {
            for (int j = 0; j < charOperators.Length; j++)
            {
                //Format the pattern.
                string patternCheck = string.Format(PATTERN_COMPARISON_TEMPLATE, charOperators[j]);
                //Format the replacement.
                string patternReplacement = string.Format(PATTERN_REPLACEMENT_TEMPLATE, operators[j]);
                // For eq, "$a eq $b" matches " eq " with a space as before and as after, and the
                // replacement puts them back around "=", giving "$a = $b".
                Tuple<Regex, string> patternData = new Tuple<Regex, string>(new Regex(patternCheck, RegexOptions.Compiled), patternReplacement);
                _patternCols.Add(charOperators[j], patternData); 
            }
        }

        internal string Check(string expression)
        {
            string e = expression;

            foreach (var key in _patternCols.Keys)
            {
                Tuple<Regex, string> pattern = _patternCols[key];
                if(pattern.Item1.IsMatch(expression))
                {
                    e = pattern.Item1.Replace(e, pattern.Item2);
                }
            }

            return e;
        }
    }
}
