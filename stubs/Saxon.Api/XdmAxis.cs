// Stand-in for Saxon's .NET API (Saxon.Api): hands on to the XPath2 package (Wmhelp.XPath2).
namespace Saxon.Api
{
    /// <summary>
    /// The axes XdmNode.EnumerateAxis walks.
    /// </summary>
    public enum XdmAxis
    {
        Child
    }
}
