// Stand-in for IKVM's java.lang.AutoCloseable; the code only names it as an interface it implements.
namespace java.lang
{
    public interface AutoCloseable
    {
    }
}
