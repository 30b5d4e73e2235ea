/*
 * Exposes a number that may come from a formula. IsFormula flags whether the number is
 * formula-based, Formula returns the formula, and Value gives the number itself.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("79870506-7aa1-4d32-9e47-6fbac903e791")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INumericValue :  IValue<double>
    {
        [DispId(1)]
        bool IsFormula { get; }

        [DispId(2)]
        IFormula Formula { get; }

        [DispId(3)]
        new double Value { get; }
    }
}
