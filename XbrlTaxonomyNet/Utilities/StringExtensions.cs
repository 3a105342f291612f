using System.Collections.Generic;
using Utils = XPath2ExpressionNet.Utilities.Utils;

namespace XbrlTaxonomyNet.Utilities
{
    /// <summary>
    /// Расширения строк для имен xpath. Разбор выполняет XPath2ExpressionNet.Utilities.Utils.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Имена переменных ($name, $prefix:name) в выражении, без $, каждое один раз.
        /// </summary>
        public static List<string> GetVariables(this string expression)
        {
            return new List<string>(Utils.GetVaribles(expression));
        }

        /// <summary>
        /// Префикс имени до ':' или пустая строка.
        /// </summary>
        public static string GetPrefix(this string name)
        {
            return Utils.GetPrefix(name);
        }

        /// <summary>
        /// Локальное имя после ':' или все имя.
        /// </summary>
        public static string GetLocalName(this string name)
        {
            return Utils.GetLocalName(name);
        }
    }
}
