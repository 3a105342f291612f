using System.Xml;

namespace XPath2ExpressionNet
{
    /// <summary>
    /// Compiles expressions with a shared set of namespaces.
    /// </summary>
    public interface IExpressionFactory
    {
        XmlNamespaceManager Namespaces { get; set; }

        IExpression GetExpression(string expression, string baseURI = "");
    }
}
