/*
 * COM-visible enum of price kinds, Standard through Fixed valued 0 to 2, with dispatch ids 1 to 3.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("31202473-0550-4964-a7f3-778f9589319f")]
    public enum ComPriceType
    {
        [DispId(1)]
        Standard,
        
        [DispId(2)]
        ForMemory,
        
        [DispId(3)]
        Fixed
    }
}
