/*
 * Notice entry for COM with its origin and origin reference; Code and Designation are still
 * declared but obsolete.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("aab12904-3549-494b-a30a-c6f5ca47f9ac")]
    public interface INotice
    {
        [DispId(1)]
        string Origin { get; }

        [DispId(2)]
        string OriginReference { get; }

        /// <summary>
        /// Obsolete without the error flag, so .NET callers only get a compiler warning.
        /// </summary>
        [DispId(3), Obsolete("Renvoie toujours une chaîne vide")]
        string Code { get; }

        [DispId(4), Obsolete("Renvoie toujours une chaîne vide")]
        string Designation { get; }
    }
}
