// Stand-in for IKVM's IKVM.Attributes.ModifiersAttribute: a member's Java modifiers, metadata only.
using System;

namespace IKVM.Attributes
{
    public sealed class ModifiersAttribute : Attribute
    {
        public ModifiersAttribute(Modifiers modifiers)
        {
        }
    }
}
