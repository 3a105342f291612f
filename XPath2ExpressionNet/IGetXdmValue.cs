using Saxon.Api;

namespace XPath2ExpressionNet
{
    /// <summary>
    /// Anything that can hand its value to the XPath processor.
    /// </summary>
    public interface IGetXdmValue
    {
        XdmValue GetXdmValue();
    }
}
