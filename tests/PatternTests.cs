/*
 * Checks a Pattern subclass whose typeCheck stores the checked type in the inherited _type field
 * and whose translate records the instruction list it was given. The tests show that getType
 * returns what typeCheck stored, that compile returns the same list translate filled, and that
 * typeCheck rejects an argument that is not a SymbolTable.
 */
using org.apache.bcel.generic;
using org.apache.xalan.xsltc.compiler;
using org.apache.xalan.xsltc.compiler.util;
using Xunit;

namespace Tests
{
    public class PatternTests
    {
        /// <summary>
        /// A concrete pattern as the compiler would write one: typeCheck sets _type, translate fills
        /// the method's current instruction list.
        /// </summary>
        private sealed class StepPattern : Pattern
        {
            private readonly Type _checked;

            /// <summary>
            /// Holds the list translate received, so the test can compare it by identity with what
            /// compile returns.
            /// </summary>
            internal InstructionList Filled;

            internal StepPattern(Type checkedType)
            {
                _checked = checkedType;
            }

            public override Type typeCheck(SymbolTable st)
            {
                _type = _checked;
                return _type;
            }

            public override void translate(ClassGenerator cg, MethodGenerator mg)
            {
                Filled = mg.getInstructionList();
            }

            public override double getPriority()
            {
                return 0.5;
            }
        }

        [Fact]
        public void ForwardsReachExpression()
        {
            Type nodeType = new Type();
            StepPattern pattern = new StepPattern(nodeType);

            // The object cast selects the base overload, which must cast its argument and reach
            // the override for nodeType to come back.
            Assert.Same(nodeType, pattern.typeCheck((object)new SymbolTable()));
            Assert.Same(nodeType, pattern.getType());

            // compile has to call translate with mg and return that generator's own list, so il
            // and Filled are one instance.
            InstructionList il = pattern.compile(new ClassGenerator(), new MethodGenerator());
            Assert.NotNull(il);
            Assert.Same(pattern.Filled, il);
        }

        [Fact]
        public void TypeCheckOfNonSymbolTableThrows()
        {
            StepPattern pattern = new StepPattern(new Type());

            // The string cannot be cast to SymbolTable, and the failure surfaces as
            // InvalidCastException.
            Assert.Throws<System.InvalidCastException>(() => pattern.typeCheck("not a symbol table"));
        }    }
}
