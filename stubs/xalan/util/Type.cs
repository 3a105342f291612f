// Stand-in for XSLTC's org.apache.xalan.xsltc.compiler.util.Type, the type an expression checks to; each
// instance is one type, told apart by reference.
namespace org.apache.xalan.xsltc.compiler.util
{
	public class Type
	{
	}
}
