/*
 * Defines an abstract Expression that, besides the typeCheck and translate steps it inherits, must
 * report a numeric priority through getPriority. Most public members hide an Expression member
 * with new and pass the call back through a cast to Expression, while a protected partner with a
 * short name calls the base implementation directly. The three properties forward reads and writes
 * to Expression's members, so type and flow-list state set through a Pattern is the same state
 * Expression's code sees. The static constructor calls Expression.apx before the type is first
 * used.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.bcel.generic;
using org.apache.xalan.xsltc.compiler.util;
namespace org.apache.xalan.xsltc.compiler
{
	public abstract class Pattern : Expression
	{
		/// <summary>
		/// Each concrete pattern must supply its own check against the symbol table; the Throws
		/// attribute records TypeCheckError as the failure it may raise.
		/// </summary>
		[LineNumberTable(new byte[] { 158, 181, 189 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "org.apache.xalan.xsltc.compiler.util.TypeCheckError" })]
		public abstract override Type typeCheck(SymbolTable st);

		/// <summary>
		/// Each concrete pattern emits its own code, using cg for the class and mg for the method
		/// being generated.
		/// </summary>
		[LineNumberTable(new byte[] { 158, 188, 189 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract override void translate(ClassGenerator cg, MethodGenerator mg);

		/// <summary>
		/// Not an override, so this is the one abstract member Pattern adds on top of Expression;
		/// no range for the returned double is enforced here.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 37, 189 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public abstract double getPriority();

		/// <summary>
		/// Empty body; Expression's constructor runs first by C# rules, and since the class is
		/// abstract it is only reached through a subclass.
		/// </summary>
		[LineNumberTable(33)]
		public Pattern()
		{
		}

		[HideFromJava]
		static Pattern()
		{
			// A static constructor runs once, before the first instance is made or a static member
			// is used, so Expression.apx is called before any Pattern work.
			Expression.apx();
		}

		/// <summary>
		/// Marked synthetic, with an empty body, so calling it has no effect.
		/// </summary>
		[Modifiers(Modifiers.Synthetic)]
		[SpecialName]
		[LineNumberTable(104)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static void asz()
		{
		}

		/// <summary>
		/// Hides Expression's _type behind a property whose getter and setter use base._type, so a
		/// value written here is what Expression reads, and the reverse.
		/// </summary>
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		protected internal new Type _type
		{
			[HideFromJava]
			get
			{
				return base._type;
			}
			[HideFromJava]
			set
			{
				base._type = value;
			}
		}

		/// <summary>
		/// Same forwarding as _type: the true list read or replaced here is Expression's own.
		/// </summary>
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		protected internal new FlowList _trueList
		{
			[HideFromJava]
			get
			{
				return base._trueList;
			}
			[HideFromJava]
			set
			{
				base._trueList = value;
			}
		}

		/// <summary>
		/// Same forwarding for the false list, sharing Expression's storage.
		/// </summary>
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		protected internal new FlowList _falseList
		{
			[HideFromJava]
			get
			{
				return base._falseList;
			}
			[HideFromJava]
			set
			{
				base._falseList = value;
			}
		}

		/// <summary>
		/// Takes the symbol table as object and casts it, so an argument of another type throws
		/// InvalidCastException before Expression is reached, while null passes the cast unchanged;
		/// NameSig gives it the Java name and signature taking a SymbolTable.
		/// </summary>
		[HideFromJava]
		[NameSig("typeCheck", "(Lorg.apache.xalan.xsltc.compiler.SymbolTable;)Lorg.apache.xalan.xsltc.compiler.util.Type;")]
		[LineNumberTable(192)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Type typeCheck(object symbolTable)
		{
			return ((Expression)this).typeCheck((SymbolTable)symbolTable);
		}

		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>1|getType", "()Lorg.apache.xalan.xsltc.compiler.util.Type;")]
		public new Type getType()
		{
			// Calling getType on this would pick this hiding method again and recurse without end;
			// the cast makes the call bind to Expression's member instead.
			return ((Expression)this).getType();
		}

		[Modifiers(Modifiers.Synthetic)]
		[LineNumberTable(107)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[HideFromJava]
		protected internal Type ata()
		{
			// A base call binds to Expression's implementation when compiled, so unlike getType it
			// skips any override declared in a subclass.
			return base.getType();
		}

		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>2|toString", "()Ljava.lang.String;")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new string toString()
		{
			// Calls base directly rather than through a cast, so Expression's toString runs, not
			// an override further down.
			return base.toString();
		}

		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>3|hasPositionCall", "()Z")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new bool hasPositionCall()
		{
			// Same cast as getType; the answer is whatever Expression's hasPositionCall reports
			// for this object.
			return ((Expression)this).hasPositionCall();
		}

		[HideFromJava]
		[Modifiers(Modifiers.Synthetic)]
		[LineNumberTable(112)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool atb()
		{
			// Direct base call, pairing with hasPositionCall the way ata pairs with getType.
			return base.hasPositionCall();
		}

		[NameSig("<accessstub>4|hasLastCall", "()Z")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[LineNumberTable(335)]
		[Modifiers(Modifiers.Private)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new bool hasLastCall()
		{
			// The cast keeps this hiding method from calling itself.
			return ((Expression)this).hasLastCall();
		}

		[HideFromJava]
		[LineNumberTable(119)]
		[Modifiers(Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool atc()
		{
			// Reaches Expression's hasLastCall without virtual dispatch.
			return base.hasLastCall();
		}

		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>5|evaluateAtCompileTime", "()Ljava.lang.Object;")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new object evaluateAtCompileTime()
		{
			// Hands back whatever Expression's evaluateAtCompileTime returns for this object,
			// unchanged.
			return ((Expression)this).evaluateAtCompileTime();
		}

		[HideFromJava]
		[LineNumberTable(127)]
		[Modifiers(Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal object atd()
		{
			// Direct base call, so a subclass override of evaluateAtCompileTime is not used.
			return base.evaluateAtCompileTime();
		}

		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>6|compile", "(Lorg.apache.xalan.xsltc.compiler.util.ClassGenerator;Lorg.apache.xalan.xsltc.compiler.util.MethodGenerator;)Lorg.apache.bcel.generic.InstructionList;")]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new InstructionList compile(ClassGenerator classGen, MethodGenerator methodGen)
		{
			// Both generators pass through untouched; the returned instruction list comes from
			// Expression's compile.
			return ((Expression)this).compile(classGen, methodGen);
		}

		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>7|translateDesynthesized", "(Lorg.apache.xalan.xsltc.compiler.util.ClassGenerator;Lorg.apache.xalan.xsltc.compiler.util.MethodGenerator;)V")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new void translateDesynthesized(ClassGenerator classGen, MethodGenerator methodGen)
		{
			((Expression)this).translateDesynthesized(classGen, methodGen);
		}

		/// <summary>
		/// Base partner of translateDesynthesized, running Expression's version with the same
		/// generators.
		/// </summary>
		[LineNumberTable(143)]
		[HideFromJava]
		[Modifiers(Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void ate(ClassGenerator classGen, MethodGenerator methodGen)
		{
			// Bound to Expression's member, so no override below Pattern takes part.
			base.translateDesynthesized(classGen, methodGen);
		}

		/// <summary>
		/// Starts the iterator through Expression via the cast, so this hiding method does not loop
		/// on itself.
		/// </summary>
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[LineNumberTable(335)]
		[Modifiers(Modifiers.Private)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[NameSig("<accessstub>8|startIterator", "(Lorg.apache.xalan.xsltc.compiler.util.ClassGenerator;Lorg.apache.xalan.xsltc.compiler.util.MethodGenerator;)V")]
		public new void startIterator(ClassGenerator classGen, MethodGenerator methodGen)
		{
			((Expression)this).startIterator(classGen, methodGen);
		}

		[Modifiers(Modifiers.Synthetic)]
		[HideFromJava]
		[LineNumberTable(147)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void atf(ClassGenerator classGen, MethodGenerator methodGen)
		{
			// Base partner of startIterator.
			base.startIterator(classGen, methodGen);
		}

		/// <summary>
		/// Forwards synthesize with both generators to Expression through the cast.
		/// </summary>
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[Modifiers(Modifiers.Private)]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[NameSig("<accessstub>9|synthesize", "(Lorg.apache.xalan.xsltc.compiler.util.ClassGenerator;Lorg.apache.xalan.xsltc.compiler.util.MethodGenerator;)V")]
		public new void synthesize(ClassGenerator classGen, MethodGenerator methodGen)
		{
			((Expression)this).synthesize(classGen, methodGen);
		}

		[HideFromJava]
		[Modifiers(Modifiers.Synthetic)]
		[LineNumberTable(151)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void atg(ClassGenerator classGen, MethodGenerator methodGen)
		{
			// Base partner of synthesize, skipping any subclass override.
			base.synthesize(classGen, methodGen);
		}

		/// <summary>
		/// Forwards desynthesize to Expression through the cast.
		/// </summary>
		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>10|desynthesize", "(Lorg.apache.xalan.xsltc.compiler.util.ClassGenerator;Lorg.apache.xalan.xsltc.compiler.util.MethodGenerator;)V")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new void desynthesize(ClassGenerator classGen, MethodGenerator methodGen)
		{
			((Expression)this).desynthesize(classGen, methodGen);
		}

		[Modifiers(Modifiers.Synthetic)]
		[HideFromJava]
		[LineNumberTable(159)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void ath(ClassGenerator classGen, MethodGenerator methodGen)
		{
			// Base partner of desynthesize.
			base.desynthesize(classGen, methodGen);
		}

		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>11|getFalseList", "()Lorg.apache.xalan.xsltc.compiler.FlowList;")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new FlowList getFalseList()
		{
			// The false list returned is the one held behind _falseList, since both go through
			// Expression.
			return ((Expression)this).getFalseList();
		}

		[Modifiers(Modifiers.Synthetic)]
		[HideFromJava]
		[LineNumberTable(167)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal FlowList ati()
		{
			// Base partner of getFalseList.
			return base.getFalseList();
		}

		[NameSig("<accessstub>12|getTrueList", "()Lorg.apache.xalan.xsltc.compiler.FlowList;")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[Modifiers(Modifiers.Private)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(335)]
		public new FlowList getTrueList()
		{
			// The true list returned is the one held behind _trueList.
			return ((Expression)this).getTrueList();
		}

		[Modifiers(Modifiers.Synthetic)]
		[HideFromJava]
		[LineNumberTable(175)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal FlowList atj()
		{
			// Base partner of getTrueList.
			return base.getTrueList();
		}

		/// <summary>
		/// Passes the handle to Expression's backPatchFalseList unchanged, including null.
		/// </summary>
		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>13|backPatchFalseList", "(Lorg.apache.bcel.generic.InstructionHandle;)V")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new void backPatchFalseList(InstructionHandle handle)
		{
			((Expression)this).backPatchFalseList(handle);
		}

		[HideFromJava]
		[Modifiers(Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(183)]
		protected internal void atk(InstructionHandle handle)
		{
			// Base partner of backPatchFalseList.
			base.backPatchFalseList(handle);
		}

		/// <summary>
		/// Passes the handle to Expression's backPatchTrueList unchanged.
		/// </summary>
		[NameSig("<accessstub>14|backPatchTrueList", "(Lorg.apache.bcel.generic.InstructionHandle;)V")]
		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[Modifiers(Modifiers.Private)]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new void backPatchTrueList(InstructionHandle handle)
		{
			((Expression)this).backPatchTrueList(handle);
		}

		[LineNumberTable(191)]
		[Modifiers(Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[HideFromJava]
		protected internal void atl(InstructionHandle handle)
		{
			// Base partner of backPatchTrueList.
			base.backPatchTrueList(handle);
		}

		[HideFromJava(HideFromJavaFlags.Reflection | HideFromJavaFlags.StackWalk | HideFromJavaFlags.StackTrace)]
		[Modifiers(Modifiers.Private)]
		[NameSig("<accessstub>15|lookupPrimop", "(Lorg.apache.xalan.xsltc.compiler.SymbolTable;Ljava.lang.String;Lorg.apache.xalan.xsltc.compiler.util.MethodType;)Lorg.apache.xalan.xsltc.compiler.util.MethodType;")]
		[LineNumberTable(335)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MethodType lookupPrimop(object symbolTable, string op, MethodType ctype)
		{
			// As with typeCheck, the symbol table arrives as object and is cast, so a wrong type
			// throws InvalidCastException; op and ctype go through unchanged.
			return ((Expression)this).lookupPrimop((SymbolTable)symbolTable, op, ctype);
		}

		[HideFromJava]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Synthetic)]
		[LineNumberTable(new byte[] { 159, 68, 108, 111, 108, 108 })]
		protected internal MethodType atm(object symbolTable, string op, MethodType ctype)
		{
			// Same cast of the symbol table, but calls Expression's lookupPrimop directly, so a
			// subclass override is not reached.
			return base.lookupPrimop((SymbolTable)symbolTable, op, ctype);
		}
	}
}
