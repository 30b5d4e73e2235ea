/*
 * Messages grouped into three string arrays (information, warnings and errors), which COM receives
 * as SAFEARRAYs of BSTR.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IMessageCollection"/>.
    /// </summary>
    [Guid("abd88d6e-3e34-4c09-a222-e0ba1073530a")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMessageCollection
    {
        [DispId(1)]
        string[] Informations { get; }

        [DispId(2)]
        string[] Warnings { get; }

        [DispId(3)]
        string[] Errors { get; }
    }
}
