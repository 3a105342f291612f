// Stand-in for IKVM's java.lang.Enum, the base of every Java enum: each constant knows its ordinal.
namespace java.lang
{
    public abstract class Enum : Object
    {
        private readonly int _ordinal;

        protected Enum(int ordinal)
        {
            _ordinal = ordinal;
        }

        /// <summary>
        /// The position of this constant in its enum's declaration, starting at 0.
        /// </summary>
        public int ordinal()
        {
            return _ordinal;
        }
    }
}
