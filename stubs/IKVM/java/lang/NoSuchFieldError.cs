// Stand-in for IKVM's java.lang.NoSuchFieldError: a field the code was built against is missing at run time.
using System;

namespace java.lang
{
    public class NoSuchFieldError : Exception
    {
        public NoSuchFieldError(string message) : base(message)
        {
        }
    }
}
