// Stand-in for XSLTC's org.apache.xalan.xsltc.compiler.FlowList: the jumps of one outcome (true or false)
// of a test, sent to one target when it is known. This stand-in keeps only that target.
using org.apache.bcel.generic;

namespace org.apache.xalan.xsltc.compiler
{
	public class FlowList
	{
		private InstructionHandle _target;

		/// <summary>
		/// Points the list's jumps at target.
		/// </summary>
		public void backPatch(InstructionHandle target)
		{
			_target = target;
		}
	}
}
