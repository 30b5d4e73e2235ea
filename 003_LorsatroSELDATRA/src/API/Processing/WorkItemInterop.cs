/*
 * DISPIDs for IWorkItem: properties run 1 to 6 from DISPID_ID, further properties start at
 * DISPID_NEXTPROPERTY, and methods start at 128.
 */
using System;

namespace Lorsatro.SELDATRA.API.Processing
{
    internal static class WorkItemInterop
    {
       public const Int32 DISPID_ID = 1;
       public const Int32 DISPID_PRICENUMBER = DISPID_ID + 1; // 2
       public const Int32 DISPID_DESIGNATION = DISPID_ID + 2; // 3
       public const Int32 DISPID_PARENT = DISPID_ID + 3; // 4
       public const Int32 DISPID_LEVEL = DISPID_ID + 4; // 5
       public const Int32 DISPID_ITEMTYPE = DISPID_ID + 5; // 6
       /// <summary>
       /// IWorkItem adds offsets to this value, so AsChapter, AsPrice and AsAmount get 7, 8 and 9.
       /// </summary>
       public const Int32 DISPID_NEXTPROPERTY = DISPID_ID + 6; // 7

       // Méthodes
       public const Int32 DISPID_NEXTMETHOD = 128;
    }
}
