// Stand-in for XSLTC's org.apache.xalan.xsltc.compiler.util.MethodGenerator, the method being generated:
// only the instruction list that translation appends to.
using org.apache.bcel.generic;

namespace org.apache.xalan.xsltc.compiler.util
{
	public class MethodGenerator
	{
		private InstructionList _il;

		public InstructionList getInstructionList()
		{
			return _il;
		}

		public void setInstructionList(InstructionList il)
		{
			_il = il;
		}
	}
}
