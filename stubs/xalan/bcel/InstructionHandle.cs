// Stand-in for BCEL's org.apache.bcel.generic.InstructionHandle: one place in an instruction list, the
// target a jump is patched to; told apart by reference.
namespace org.apache.bcel.generic
{
	public class InstructionHandle
	{
	}
}
