/*
 * Dispatch IDs; 7 and 128 equal the DispIds of IGroupItem's WorkItems and GetFlatWorkItemList.
 */
namespace Lorsatro.SELDATRA.API.Processing
{
    internal static class GroupItemInterop
    {
        public const int DISPID_WORKITEMS = 7;
        public const int DISPID_NEXTPROPERTY = 8;
        public const int DISPID_GETFLATWORKITEMLIST = 128;
    }
}
