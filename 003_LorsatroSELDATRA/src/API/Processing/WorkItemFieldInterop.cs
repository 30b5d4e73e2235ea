/*
 * DISPIDs for field members Current, Original and IsModified, each counted from DISPID_CURRENT,
 * matching DispIds 1 to 3 on IWorkItemField.
 */
using System;

namespace Lorsatro.SELDATRA.API.Processing
{
    internal static class WorkItemFieldInterop
    {
        public const Int32 DISPID_CURRENT = 1;
        public const Int32 DISPID_ORIGINAL = DISPID_CURRENT + 1; // 2
        public const Int32 DISPID_ISMODIFIED = DISPID_CURRENT + 2; // 3
    }
}
