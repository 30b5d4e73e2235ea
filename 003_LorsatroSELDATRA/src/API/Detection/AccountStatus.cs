/*
 * COM-visible account states, numbered 0 to 2, each with its own dispatch identifier.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    [Guid("1b022223-45de-4950-bba8-5a3dacc3b23d"), ComVisible(true)]
    public enum AccountStatus
    {
        [DispId(1)]
        NotCreated = 0,

        [DispId(2)]
        Active = 1,

        [DispId(3)]
        Disabled = 2
    }
}
