/*
 * Describes a loaded project for COM callers: its identity, name, path and reference, plus its
 * contract, bill of quantities and messages. All of these are read-only, and the engine's
 * LoadProject returns this type.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("9bf53378-3410-4317-9b95-3cdc86b64269")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProject
    {
        [DispId(1)]
        string Id { get; }

        [DispId(2)]
        string Name { get; }

        [DispId(3)]
        IContract Contract { get; }

        [DispId(4)]
        IBillOfQuantity BillOfQuantity { get; }

        [DispId(5)]
        IMessageCollection Messages { get; }

        [DispId(6)]
        string Path { get; }
        
        [DispId(7)]
        string Reference { get; }
    }
}
