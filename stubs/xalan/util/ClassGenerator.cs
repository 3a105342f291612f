// Stand-in for XSLTC's org.apache.xalan.xsltc.compiler.util.ClassGenerator, the class being generated;
// only passed through here.
namespace org.apache.xalan.xsltc.compiler.util
{
	public class ClassGenerator
	{
	}
}
