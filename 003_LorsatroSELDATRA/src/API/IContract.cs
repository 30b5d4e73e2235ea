/*
 * Describes a project's contract to COM callers: its deadline, its market and procedure types, the
 * two companies involved, and its lots and notices as collections. Every property is read-only.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("04ed3dff-6a97-41c9-a94a-81336769527f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IContract
    {
        [DispId(1)]
        DateTime Deadline { get; }

        [DispId(2)]
        string MarketType { get; }

        [DispId(3)]
        string ProcedureType { get; }

        [DispId(4)]
        ICompany Contractor { get; }

        [DispId(5)]
        ICompany Supervisor { get; }

        [DispId(6)]
        ILotCollection Lots { get; }

        [DispId(7)]
        INoticeCollection Notices { get; }
    }
}
