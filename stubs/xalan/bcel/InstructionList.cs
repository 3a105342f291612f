// Stand-in for BCEL's org.apache.bcel.generic.InstructionList: the instructions of a method body, in order,
// each held by its handle.
using System.Collections.Generic;

namespace org.apache.bcel.generic
{
	public class InstructionList
	{
		private readonly List<InstructionHandle> _handles = new List<InstructionHandle>();

		/// <summary>
		/// Adds handle at the end and gives it back.
		/// </summary>
		public InstructionHandle append(InstructionHandle handle)
		{
			_handles.Add(handle);
			return handle;
		}

		public int getLength()
		{
			return _handles.Count;
		}
	}
}
