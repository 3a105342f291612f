// Stand-in for IKVM's IKVM.Attributes.LineNumberTableAttribute: the Java line numbers of a member, metadata only.
using System;

namespace IKVM.Attributes
{
    public sealed class LineNumberTableAttribute : Attribute
    {
        public LineNumberTableAttribute(byte[] table)
        {
        }

        public LineNumberTableAttribute(int line)
        {
        }
    }
}
