/*
 * Enum of update kinds, not marked for COM, valued 0 to 4 in declaration order.
 */
namespace Lorsatro.SELDATRA.Api
{
    public enum EnumUpdateType
    {
        New,
        Update,
        SoftwareUpdate,
        ZalvatroMessage,
        Error
    }
}
