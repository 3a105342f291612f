/*
 * Builds a table that turns the ordinal of each listed Operation into a small index from 1 to 83,
 * so other code can branch on an operation through a dense integer. The static constructor sizes
 * the table from Operation.values() and then calls MapOperation once per pair, in order. Each call
 * reads one Operation constant through a delegate and writes its index. Constants with no pair
 * keep the default 0. A constant that cannot be resolved at run time is skipped instead of
 * stopping type initialization.
 */
using System;

namespace jline.console
{
    public partial class ConsoleReader : java.lang.Object, java.io.Closeable, java.lang.AutoCloseable
    {
        internal partial class k : java.lang.Object
        {
            /// <summary>
            /// Runs once, before k is first used. An exception escaping from here would make k
            /// unusable, so MapOperation absorbs missing-constant failures itself.
            /// </summary>
            static k()
            {
                // Sizing by values().Length gives one slot per declared constant, so any ordinal
                // is a valid index. Slots for constants not listed below stay 0.
                eg = new int[Operation.values().Length];
                // Indexes follow call order, not ordinal order. Each lambda defers the constant
                // read into MapOperation's try block, so a missing constant is caught there. For
                // example, if Operation.el had ordinal 5, slot 5 would become 2.
                MapOperation(() => Operation.iv, 1);
                MapOperation(() => Operation.el, 2);
                MapOperation(() => Operation.ep, 3);
                MapOperation(() => Operation.fx, 4);
                MapOperation(() => Operation.fs, 5);
                MapOperation(() => Operation.jg, 6);
                MapOperation(() => Operation.kb, 7);
                MapOperation(() => Operation.hz, 8);
                MapOperation(() => Operation.jl, 9);
                MapOperation(() => Operation.iu, 10);
                MapOperation(() => Operation.ij, 11);
                MapOperation(() => Operation.ji, 12);
                MapOperation(() => Operation.iz, 13);
                MapOperation(() => Operation.jc, 14);
                MapOperation(() => Operation.ik, 15);
                MapOperation(() => Operation.ip, 16);
                MapOperation(() => Operation.jw, 17);
                MapOperation(() => Operation.ih, 18);
                MapOperation(() => Operation.hc, 19);
                MapOperation(() => Operation.fy, 20);
                MapOperation(() => Operation.eq, 21);
                MapOperation(() => Operation.he, 22);
                MapOperation(() => Operation.fb, 23);
                MapOperation(() => Operation.gw, 24);
                MapOperation(() => Operation.ev, 25);
                MapOperation(() => Operation.ht, 26);
                MapOperation(() => Operation.hw, 27);
                MapOperation(() => Operation.gj, 28);
                MapOperation(() => Operation.gi, 29);
                MapOperation(() => Operation.fa, 30);
                MapOperation(() => Operation.gu, 31);
                MapOperation(() => Operation.em, 32);
                MapOperation(() => Operation.gh, 33);
                MapOperation(() => Operation.jx, 34);
                MapOperation(() => Operation.et, 35);
                MapOperation(() => Operation.fz, 36);
                MapOperation(() => Operation.gx, 37);
                MapOperation(() => Operation.jz, 38);
                MapOperation(() => Operation.go, 39);
                MapOperation(() => Operation.jy, 40);
                MapOperation(() => Operation.fu, 41);
                MapOperation(() => Operation.ff, 42);
                MapOperation(() => Operation.hq, 43);
                MapOperation(() => Operation.hr, 44);
                MapOperation(() => Operation.es, 45);
                MapOperation(() => Operation.gl, 46);
                MapOperation(() => Operation.eu, 47);
                MapOperation(() => Operation.fr, 48);
                MapOperation(() => Operation.ga, 49);
                MapOperation(() => Operation.gb, 50);
                MapOperation(() => Operation.ex, 51);
                MapOperation(() => Operation.hs, 52);
                MapOperation(() => Operation.fl, 53);
                MapOperation(() => Operation.hi, 54);
                MapOperation(() => Operation.ha, 55);
                MapOperation(() => Operation.hh, 56);
                MapOperation(() => Operation.fq, 57);
                MapOperation(() => Operation.ew, 58);
                MapOperation(() => Operation.ir, 59);
                MapOperation(() => Operation.jh, 60);
                MapOperation(() => Operation.je, 61);
                MapOperation(() => Operation.hy, 62);
                MapOperation(() => Operation.hx, 63);
                MapOperation(() => Operation.hk, 64);
                MapOperation(() => Operation.gf, 65);
                MapOperation(() => Operation.gc, 66);
                MapOperation(() => Operation.gd, 67);
                MapOperation(() => Operation.ge, 68);
                MapOperation(() => Operation.ka, 69);
                MapOperation(() => Operation.jq, 70);
                // Indexes are unique across the calls, so distinct listed operations never share a
                // nonzero value.
                MapOperation(() => Operation.jd, 71);
                MapOperation(() => Operation.jp, 72);
                MapOperation(() => Operation.im, 73);
                MapOperation(() => Operation.jf, 74);
                MapOperation(() => Operation.jm, 75);
                MapOperation(() => Operation.ie, 76);
                MapOperation(() => Operation.ig, 77);
                MapOperation(() => Operation.iq, 78);
                MapOperation(() => Operation.ii, 79);
                MapOperation(() => Operation.fp, 80);
                MapOperation(() => Operation.gz, 81);
                MapOperation(() => Operation.gy, 82);
                MapOperation(() => Operation.gv, 83);
            }

            /// <summary>
            /// Stores the index for one operation; operations missing at run time are skipped.
            /// </summary>
            private static void MapOperation(Func<Operation> operation, int index)
            {
                try
                {
                    // operation() is evaluated inside the try, so a failure to resolve the
                    // constant reaches the catch before any slot is written. The ordinal then
                    // selects the slot to fill.
                    eg[operation().ordinal()] = index;
                }
                catch (Exception ex)
                {
                    // A non-null result marks a missing-field failure. That failure is swallowed,
                    // so the slot keeps 0 and the remaining calls still run.
                    java.lang.NoSuchFieldError missing = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.NoSuchFieldError>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    // Any other failure is rethrown with its stack trace intact, which makes the
                    // static constructor fail.
                    if (missing == null) throw;
                }
            }
        }
    }
}
