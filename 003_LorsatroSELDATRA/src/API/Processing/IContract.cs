/*
 * Contract data for COM: deadline, market and procedure types, contractor and supervisor
 * companies, and the lot and notice collections.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("04ed3dff-6a97-41c9-a94a-81336769527f")]
    public interface IContract
    {
        /// <summary>
        /// A DateTime that crosses COM is marshalled as an OLE Automation DATE.
        /// </summary>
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
