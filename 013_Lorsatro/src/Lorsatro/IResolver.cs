/*
 * Resolves an instance of reference type T, optionally passing extra arguments.
 */
namespace Lorsatro
{
    public interface IResolver
    {
        T Resolve<T>() where T : class;

        T Resolve<T>(params object[] args) where T : class;
    }
}
