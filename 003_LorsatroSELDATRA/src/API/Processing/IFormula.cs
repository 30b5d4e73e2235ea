/*
 * Exposes a formula's text definition to COM through a single read-only string;
 * INumericValue.Formula returns this type.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IFormula"/>.
    /// </summary>
    [Guid("646286ed-83e9-423e-9e7c-0fa3b0429b56")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFormula
    {
        [DispId(1)]
        string Definition { get; }
    }
}
