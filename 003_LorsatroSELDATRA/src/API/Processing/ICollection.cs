/*
 * Item count contract declared without any COM attributes.
 */
namespace Lorsatro.SELDATRA.API.Processing
{
    public interface ICollection
    {
        int Count { get; }
    }
}
