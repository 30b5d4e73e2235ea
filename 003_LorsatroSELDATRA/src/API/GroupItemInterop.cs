/*
 * Internal holder of three dispatch ids for group item members: work items 7, next property 8 and
 * flat list 128.
 */
using System;

namespace Lorsatro.SELDATRA.Api
{
    internal static class GroupItemInterop
    {
        public const Int32 DISPID_WORKITEMS = 7;
        public const Int32 DISPID_GETFLATWORKITEMLIST = 128;
        public const Int32 DISPID_NEXTPROPERTY = 8;
    }
}
