// Stand-in for IKVM's IKVM.Attributes.HideFromJavaFlags: where a HideFromJava member is hidden.
using System;

namespace IKVM.Attributes
{
    [Flags]
    public enum HideFromJavaFlags
    {
        Reflection = 1,
        StackWalk = 2,
        StackTrace = 4
    }
}
