/*
 * Returns the IDCEFileManager for one deal id under a given ExecContext.
 */
using Lorsatro.SELDATRA.Internal;

namespace Lorsatro.SELDATRA.Detection.Services
{
    public interface IDCEFileManagerFactory
    {
        IDCEFileManager GetDCEFileManager(int dealId, ExecContext context);
    }
}
