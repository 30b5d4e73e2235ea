/*
 * Reads and writes one property of type TProperty on a TTarget.
 */
namespace Lorsatro.Reflection
{
    public interface IPropertyAccessor<TTarget, TProperty>
    {
        TProperty Get(TTarget target);
        void Set(TTarget target, TProperty value);
    }
}
