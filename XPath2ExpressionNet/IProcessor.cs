using Saxon.Api;

namespace XPath2ExpressionNet
{
    /// <summary>
    /// Holds the XPath processor.
    /// </summary>
    public interface IProcessor
    {
        Processor Processor { get; }
    }
}
