/*
 * Names a variable and holds the source of its value, which GetXdmValue reads afresh from Value on
 * each call; BindAsSequence is only stored here.
 */
using Saxon.Api;
using System.Xml;

namespace XPath2ExpressionNet
{
    public class XPath2ExpressionVariable : IExpressionVariable, IGetXdmValue
    {
        public XmlQualifiedName Name { get; }

        public bool BindAsSequence { get; }

        public IGetXdmValue Value { get; }

        public XPath2ExpressionVariable(XmlQualifiedName name, IGetXdmValue value, bool bindAsSequence =false)
        {
            Name = name;
            Value = value;
            BindAsSequence = bindAsSequence;
        }

        public virtual XdmValue GetXdmValue()
        {
            return Value.GetXdmValue();
        }
    }
}
