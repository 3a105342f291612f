// Stand-in for jline's jline.console.Operation as IKVM exposes a Java enum: one static field per constant
// (the names ConsoleReader.k uses, in the order it maps them), ordinal() and values().
using System.Collections.Generic;

namespace jline.console
{
    public sealed class Operation : java.lang.Enum
    {
        // Declared before the constants, so it exists when their initializers add them.
        private static readonly List<Operation> all = new List<Operation>();

        public static readonly Operation iv = new Operation(0);
        public static readonly Operation el = new Operation(1);
        public static readonly Operation ep = new Operation(2);
        public static readonly Operation fx = new Operation(3);
        public static readonly Operation fs = new Operation(4);
        public static readonly Operation jg = new Operation(5);
        public static readonly Operation kb = new Operation(6);
        public static readonly Operation hz = new Operation(7);
        public static readonly Operation jl = new Operation(8);
        public static readonly Operation iu = new Operation(9);
        public static readonly Operation ij = new Operation(10);
        public static readonly Operation ji = new Operation(11);
        public static readonly Operation iz = new Operation(12);
        public static readonly Operation jc = new Operation(13);
        public static readonly Operation ik = new Operation(14);
        public static readonly Operation ip = new Operation(15);
        public static readonly Operation jw = new Operation(16);
        public static readonly Operation ih = new Operation(17);
        public static readonly Operation hc = new Operation(18);
        public static readonly Operation fy = new Operation(19);
        public static readonly Operation eq = new Operation(20);
        public static readonly Operation he = new Operation(21);
        public static readonly Operation fb = new Operation(22);
        public static readonly Operation gw = new Operation(23);
        public static readonly Operation ev = new Operation(24);
        public static readonly Operation ht = new Operation(25);
        public static readonly Operation hw = new Operation(26);
        public static readonly Operation gj = new Operation(27);
        public static readonly Operation gi = new Operation(28);
        public static readonly Operation fa = new Operation(29);
        public static readonly Operation gu = new Operation(30);
        public static readonly Operation em = new Operation(31);
        public static readonly Operation gh = new Operation(32);
        public static readonly Operation jx = new Operation(33);
        public static readonly Operation et = new Operation(34);
        public static readonly Operation fz = new Operation(35);
        public static readonly Operation gx = new Operation(36);
        public static readonly Operation jz = new Operation(37);
        public static readonly Operation go = new Operation(38);
        public static readonly Operation jy = new Operation(39);
        public static readonly Operation fu = new Operation(40);
        public static readonly Operation ff = new Operation(41);
        public static readonly Operation hq = new Operation(42);
        public static readonly Operation hr = new Operation(43);
        public static readonly Operation es = new Operation(44);
        public static readonly Operation gl = new Operation(45);
        public static readonly Operation eu = new Operation(46);
        public static readonly Operation fr = new Operation(47);
        public static readonly Operation ga = new Operation(48);
        public static readonly Operation gb = new Operation(49);
        public static readonly Operation ex = new Operation(50);
        public static readonly Operation hs = new Operation(51);
        public static readonly Operation fl = new Operation(52);
        public static readonly Operation hi = new Operation(53);
        public static readonly Operation ha = new Operation(54);
        public static readonly Operation hh = new Operation(55);
        public static readonly Operation fq = new Operation(56);
        public static readonly Operation ew = new Operation(57);
        public static readonly Operation ir = new Operation(58);
        public static readonly Operation jh = new Operation(59);
        public static readonly Operation je = new Operation(60);
        public static readonly Operation hy = new Operation(61);
        public static readonly Operation hx = new Operation(62);
        public static readonly Operation hk = new Operation(63);
        public static readonly Operation gf = new Operation(64);
        public static readonly Operation gc = new Operation(65);
        public static readonly Operation gd = new Operation(66);
        public static readonly Operation ge = new Operation(67);
        public static readonly Operation ka = new Operation(68);
        public static readonly Operation jq = new Operation(69);
        public static readonly Operation jd = new Operation(70);
        public static readonly Operation jp = new Operation(71);
        public static readonly Operation im = new Operation(72);
        public static readonly Operation jf = new Operation(73);
        public static readonly Operation jm = new Operation(74);
        public static readonly Operation ie = new Operation(75);
        public static readonly Operation ig = new Operation(76);
        public static readonly Operation iq = new Operation(77);
        public static readonly Operation ii = new Operation(78);
        public static readonly Operation fp = new Operation(79);
        public static readonly Operation gz = new Operation(80);
        public static readonly Operation gy = new Operation(81);
        public static readonly Operation gv = new Operation(82);

        /// <summary>
        /// Unlike a Java enum, whose ordinals come from declaration position, each ordinal here is
        /// passed by hand. The constants above run 0 to 82 in order, so values()[n].ordinal() is n,
        /// as Java gives; a constant added out of sequence would break that match.
        /// </summary>
        private Operation(int ordinal) : base(ordinal)
        {
            all.Add(this);
        }

        /// <summary>
        /// Every constant in declaration order, as a new array each call.
        /// </summary>
        public static Operation[] values()
        {
            return all.ToArray();
        }
    }
}
