// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
using System.Collections.Generic;
using Wmhelp.XPath2;

namespace Saxon.Api
{
    /// <summary>
    /// The empty sequence ().
    /// </summary>
    public class XdmEmptySequence : XdmValue
    {
        internal static readonly XdmEmptySequence Instance = new XdmEmptySequence();

        private XdmEmptySequence()
        {
        }

        internal override IList<XdmItem> Items => new XdmItem[0];

        internal override object ToXPath2()
        {
            return EmptyIterator.Shared;
        }
    }
}
