using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("10bcce4c-30d8-42d5-ae4d-969b0ebdd906")]
    public interface INoticeCollection : ICollection
    {
        [DispId(1)]
        INotice this[int index] { get; }

        /// <summary>
        /// Redeclared from ICollection, whose members late-bound COM callers do not see.
        /// </summary>
        new int Count { get; }
    }
}
