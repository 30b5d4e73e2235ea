/*
 * Read-only settings that apply to the whole bill, for COM callers: whether duplicates and links
 * exist, the decimal digits, the VAT rate and multiple-column layout.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IBillOfQuantityProperties"/>.
    /// </summary>
    [Guid("03abdabb-cabb-42a9-b32f-81ab06232127")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBillOfQuantityProperties
    {
        /// <summary>
        /// DispIds here start at 2; none is given the value 1.
        /// </summary>
        [DispId(2)]
        bool HasDuplicates { get; }

        [DispId(3)]
        bool HasLinks { get; }

        [DispId(4)]
        int DecimalDigits { get; }

        [DispId(5)]
        double VatRate { get; }

        [DispId(6)]
        bool HasMultipleColumns { get; }
    }
}
