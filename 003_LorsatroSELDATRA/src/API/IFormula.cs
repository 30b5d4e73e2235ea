/*
 * Exposes a formula only by its definition string; INumericValue returns it for formula-based
 * numbers.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("646286ed-83e9-423e-9e7c-0fa3b0429b56")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFormula
    {
        [DispId(1)]
        string Definition { get; }
    }
}
