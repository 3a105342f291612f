// Stand-in for BCEL's org.apache.bcel.generic.InstructionList: the instructions of a method body; told
// apart by reference, as this stand-in generates no instructions.
namespace org.apache.bcel.generic
{
	public class InstructionList
	{
	}
}
