/*
 * COM-visible enum with the two execution modes, Trial as 0 and Full as 1.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("5e8ae1d4-7275-4fe0-9a30-449efd7a944b")]
    public enum ExecutionMode
    {
        [DispId(1)]
        Trial,

        [DispId(2)]
        Full
    }
}
