// Stand-in for IKVM's IKVM.Attributes.ThrowsAttribute: a Java method's throws clause, metadata only.
using System;

namespace IKVM.Attributes
{
    public sealed class ThrowsAttribute : Attribute
    {
        public ThrowsAttribute(string[] classes)
        {
        }
    }
}
