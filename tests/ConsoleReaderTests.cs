using System.Linq;
using jline.console;
using Xunit;

namespace Tests
{
    public class ConsoleReaderTests
    {
        [Fact]
        public void StaticConstructorGivesEachOperationItsIndex()
        {
            Operation[] all = Operation.values();
            int[] eg = ConsoleReader.k.eg;

            Assert.Equal(all.Length, eg.Length);
            Assert.Equal(1, eg[Operation.iv.ordinal()]);
            Assert.Equal(19, eg[Operation.hc.ordinal()]);
            Assert.Equal(83, eg[Operation.gv.ordinal()]);
            // The stand-in declares the operations in the order k maps them, so the n-th gets index n.
            foreach (Operation op in all)
            {
                Assert.Equal(op.ordinal() + 1, eg[op.ordinal()]);
            }
            Assert.Equal(all.Length, all.Select(op => eg[op.ordinal()]).Distinct().Count());
        }
    }
}
