using Saxon.Api;
using System.Xml;

namespace XPath2ExpressionNet
{
    /// <summary>
    /// Hands out evaluation contexts for DOM nodes and XdmItems.
    /// </summary>
    public interface IExpressionContextFactory
    {
        IExpressionContext GetExpressionContext(XmlNode context);

        IExpressionContext GetExpressionContext(XdmItem context);
    }
}
