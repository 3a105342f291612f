// Stand-in for IKVM's IKVM.Attributes.HideFromJavaAttribute: a member Java code must not see, metadata only.
using System;

namespace IKVM.Attributes
{
    public sealed class HideFromJavaAttribute : Attribute
    {
        public HideFromJavaAttribute()
        {
        }

        public HideFromJavaAttribute(HideFromJavaFlags flags)
        {
        }
    }
}
