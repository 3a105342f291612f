// Stand-in for IKVM's java.lang.Object, the root of the Java class library; the code only derives from it.
namespace java.lang
{
    public class Object
    {
    }
}
