// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System;
using System.Text.RegularExpressions;

namespace Saxon.Api
{
    /// <summary>
    /// An error raised while an expression is evaluated (or while a constant part of it is
    /// evaluated early, at compile time).
    /// </summary>
    public class DynamicError : Exception
    {
        private static readonly Regex invalidInput = new Regex(@"^Input string (?<text>.*) has invalid format for type xs:date$", RegexOptions.Singleline);

        private static readonly Regex dateParts = new Regex(@"^-?\d+-(?<month>\d+)-(?<day>\d+)");

        internal DynamicError(string message, Exception inner = null)
            : base(message, inner)
        {
        }

        /// <summary>
        /// The engine's error as a DynamicError. A date whose month or day is not written with
        /// two digits is named as such.
        /// </summary>
        internal static DynamicError From(Exception ex)
        {
            if (ex is DynamicError dynamicError)
            {
                return dynamicError;
            }
            Match match = invalidInput.Match(ex.Message);
            if (match.Success)
            {
                string message = CheckDate(match.Groups["text"].Value);
                if (message != null)
                {
                    return new DynamicError(message, ex);
                }
            }
            return new DynamicError(ex.Message, ex);
        }

        /// <summary>
        /// The message for a date text whose month or day has not two digits, else null.
        /// </summary>
        internal static string CheckDate(string text)
        {
            Match match = dateParts.Match(text);
            if (!match.Success)
            {
                return null;
            }
            if (match.Groups["month"].Length != 2)
            {
                return $"Invalid date \"{text}\" (Month must be two digits)";
            }
            if (match.Groups["day"].Length != 2)
            {
                return $"Invalid date \"{text}\" (Day must be two digits)";
            }
            return null;
        }
    }
}
