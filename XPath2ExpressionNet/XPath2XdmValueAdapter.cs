/*
 * Wraps an XdmValue behind IGetXdmValue. GetXdmValue returns whatever Value holds at the time of
 * the call, so setting Value changes what later readers receive.
 */
using Saxon.Api;

namespace XPath2ExpressionNet
{
    public class XPath2XdmValueAdapter : IGetXdmValue
    {
        private XdmValue _value;

        public XdmValue Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public XPath2XdmValueAdapter(XdmValue value)
        {
            _value = value;
        }
        public XdmValue GetXdmValue()
        {
            return _value;
        }
    }
}
