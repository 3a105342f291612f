// Stand-in for XSLTC's org.apache.xalan.xsltc.compiler.SymbolTable: only the primitive operators, by name.
using System.Collections.Generic;
using org.apache.xalan.xsltc.compiler.util;

namespace org.apache.xalan.xsltc.compiler
{
	public class SymbolTable
	{
		private readonly Dictionary<string, List<MethodType>> _primops = new Dictionary<string, List<MethodType>>();

		/// <summary>
		/// Adds one form of the primitive operator name.
		/// </summary>
		public void addPrimop(string name, MethodType mtype)
		{
			List<MethodType> forms;
			if (!_primops.TryGetValue(name, out forms))
			{
				forms = new List<MethodType>();
				_primops.Add(name, forms);
			}
			forms.Add(mtype);
		}

		/// <summary>
		/// Every form added under name, or null when there is none.
		/// </summary>
		public List<MethodType> lookupPrimop(string name)
		{
			List<MethodType> forms;
			return _primops.TryGetValue(name, out forms) ? forms : null;
		}
	}
}
