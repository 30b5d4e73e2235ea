/*
 * Groups a project's messages into three read-only string arrays: informations, warnings and
 * errors.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("abd88d6e-3e34-4c09-a222-e0ba1073530a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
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
