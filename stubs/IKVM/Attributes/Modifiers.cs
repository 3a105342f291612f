// Stand-in for IKVM's IKVM.Attributes.Modifiers: Java access flags, with the class-file values.
using System;

namespace IKVM.Attributes
{
    [Flags]
    public enum Modifiers
    {
        Private = 0x0002,
        Synthetic = 0x1000
    }
}
