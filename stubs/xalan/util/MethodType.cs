// Stand-in for XSLTC's org.apache.xalan.xsltc.compiler.util.MethodType: a result type and argument types.
namespace org.apache.xalan.xsltc.compiler.util
{
	public class MethodType : Type
	{
		private readonly Type _resultType;

		private readonly Type[] _argsType;

		public MethodType(Type resultType, params Type[] argsType)
		{
			_resultType = resultType;
			_argsType = argsType;
		}

		public Type[] argsType()
		{
			return _argsType;
		}
	}
}
