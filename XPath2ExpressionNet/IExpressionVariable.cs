using System.Xml;

namespace XPath2ExpressionNet
{
    /// <summary>
    /// A named value bound to an expression variable.
    /// </summary>
    public interface IExpressionVariable : IGetXdmValue
    {
        XmlQualifiedName Name { get; }
    }
}
