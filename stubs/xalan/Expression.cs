// Stand-in for XSLTC's org.apache.xalan.xsltc.compiler.Expression, the base of compiled XPath expressions:
// only the members Pattern uses, each doing the plain thing its name says, with no code generation.
using System.Collections.Generic;
using System.Linq;
using org.apache.bcel.generic;
using org.apache.xalan.xsltc.compiler.util;

namespace org.apache.xalan.xsltc.compiler
{
	public abstract class Expression
	{
		protected internal Type _type;

		protected internal FlowList _trueList = new FlowList();

		protected internal FlowList _falseList = new FlowList();

		public abstract Type typeCheck(SymbolTable stable);

		public abstract void translate(ClassGenerator classGen, MethodGenerator methodGen);

		/// <summary>
		/// Calling it makes sure Expression's static initialization has run; that work is not rebuilt here.
		/// </summary>
		public static void apx()
		{
		}

		/// <summary>
		/// The type typeCheck gave this expression.
		/// </summary>
		public virtual Type getType()
		{
			return _type;
		}

		public virtual string toString()
		{
			return GetType().FullName;
		}

		/// <summary>
		/// A plain expression calls neither position() nor last(); expressions that do override these.
		/// </summary>
		public virtual bool hasPositionCall()
		{
			return false;
		}

		public virtual bool hasLastCall()
		{
			return false;
		}

		/// <summary>
		/// No value is known at compile time unless an expression overrides this.
		/// </summary>
		public virtual object evaluateAtCompileTime()
		{
			return null;
		}

		/// <summary>
		/// Translates into a new instruction list, handed to translate through methodGen, and gives it back;
		/// methodGen's own list is restored afterwards.
		/// </summary>
		public virtual InstructionList compile(ClassGenerator classGen, MethodGenerator methodGen)
		{
			InstructionList save = methodGen.getInstructionList();
			InstructionList result = new InstructionList();
			methodGen.setInstructionList(result);
			translate(classGen, methodGen);
			methodGen.setInstructionList(save);
			return result;
		}

		/// <summary>
		/// Translates, then desynthesizes the result into the true and false lists.
		/// </summary>
		public virtual void translateDesynthesized(ClassGenerator classGen, MethodGenerator methodGen)
		{
			translate(classGen, methodGen);
			desynthesize(classGen, methodGen);
		}

		/// <summary>
		/// Emits the code that starts an iterator; this stand-in generates no code.
		/// </summary>
		public virtual void startIterator(ClassGenerator classGen, MethodGenerator methodGen)
		{
		}

		/// <summary>
		/// Emits the code that turns the true and false lists into a value; this stand-in generates no code.
		/// </summary>
		public virtual void synthesize(ClassGenerator classGen, MethodGenerator methodGen)
		{
		}

		/// <summary>
		/// Emits the code that turns a value into the true and false lists; this stand-in generates no code.
		/// </summary>
		public virtual void desynthesize(ClassGenerator classGen, MethodGenerator methodGen)
		{
		}

		public virtual FlowList getFalseList()
		{
			return _falseList;
		}

		public virtual FlowList getTrueList()
		{
			return _trueList;
		}

		public virtual void backPatchFalseList(InstructionHandle ih)
		{
			_falseList.backPatch(ih);
		}

		public virtual void backPatchTrueList(InstructionHandle ih)
		{
			_trueList.backPatch(ih);
		}

		/// <summary>
		/// The primitive operator op from the symbol table whose argument types are ctype's, or null.
		/// </summary>
		public virtual MethodType lookupPrimop(SymbolTable stable, string op, MethodType ctype)
		{
			List<MethodType> primops = stable.lookupPrimop(op);
			if (primops != null)
			{
				foreach (MethodType ptype in primops)
				{
					if (ptype.argsType().SequenceEqual(ctype.argsType()))
					{
						return ptype;
					}
				}
			}
			return null;
		}
	}
}
