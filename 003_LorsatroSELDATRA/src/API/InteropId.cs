/*
 * Base dispatch identifiers: enum members and properties start at 1, and methods start at 128.
 */
namespace Lorsatro.SELDATRA.API
{
    internal static class InteropId
    {
        public const int DISPID_ENUM = 1;
        public const int DISPID_PROPERTY = 1;
        public const int DISPID_METHOD = 128;
    }
}
