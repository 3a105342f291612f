// Stand-in for IKVM's java.io.Closeable; the code only names it as an interface it implements.
namespace java.io
{
    public interface Closeable : java.lang.AutoCloseable
    {
    }
}
