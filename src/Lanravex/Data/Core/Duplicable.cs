/*
 * Self-typed copy contract: an implementer returns a copy typed as its own type.
 */
namespace Lanravex.Data.Core
{
    public interface Duplicable<out T> where T : Duplicable<T>
    {
        T Copy();
    }
}
