namespace XPath2ExpressionNet
{
    /// <summary>
    /// The context in which an expression is evaluated; its item becomes the selector's context item.
    /// </summary>
    public interface IExpressionContext : IGetXdmItem
    {
    }
}
