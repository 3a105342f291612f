// Stand-in for IKVM's IKVM.Attributes.NameSigAttribute: a member's Java name and signature, metadata only.
using System;

namespace IKVM.Attributes
{
    public sealed class NameSigAttribute : Attribute
    {
        public NameSigAttribute(string name, string sig)
        {
        }
    }
}
