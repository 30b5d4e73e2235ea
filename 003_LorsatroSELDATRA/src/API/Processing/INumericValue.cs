/*
 * Number for COM that may come from a formula: IsFormula flags this, Formula gives the IFormula
 * and Value gives the double.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="INumericValue"/>.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("79870506-7aa1-4d32-9e47-6fbac903e791")]
    public interface INumericValue : IValue<double>
    {
        [DispId(1)]
        bool IsFormula { get; }

        [DispId(2)]
        IFormula Formula { get; }

        [DispId(3)]
        double Value { get; }
    }
}
