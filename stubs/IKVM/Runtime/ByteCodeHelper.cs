// Stand-in for IKVM's runtime helper IKVM.Runtime.ByteCodeHelper: only MapException, which turns a .NET
// exception into the Java exception type a catch clause asks for.
using System;

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        public enum MapFlags
        {
            None
        }

        /// <summary>
        /// The exception as T when it already is one; a MissingFieldException as a new NoSuchFieldError
        /// (when T takes one); otherwise null.
        /// </summary>
        public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
        {
            if (x is T same)
            {
                return same;
            }
            if (x is MissingFieldException)
            {
                return new java.lang.NoSuchFieldError(x.Message) as T;
            }
            return null;
        }
    }
}
