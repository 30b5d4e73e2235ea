/*
 * Gives collections a shared element count, and carries no COM attributes of its own.
 */
namespace Lorsatro.SELDATRA.Api
{
    public interface ICollection
    {
        int Count { get; }
    }
}
