using Saxon.Api;

namespace XPath2ExpressionNet
{
    /// <summary>
    /// Anything that can hand an item to the XPath processor, such as a context item.
    /// </summary>
    public interface IGetXdmItem
    {
        XdmItem GetXdmItem();
    }
}
