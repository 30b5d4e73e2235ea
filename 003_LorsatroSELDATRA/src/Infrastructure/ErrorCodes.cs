/*
 * Numeric error codes: 1 to 6 for general failures, 4353 to 4358 for account problems, 4609 and
 * 4610 for DIE availability and download. Each member has an explicit value, so reordering members
 * does not change any code.
 */
namespace Lorsatro.SELDATRA.Infrastructure
{
    using System.Net.NetworkInformation;

    /// <summary>
    /// Liste de codes d'erreurs (cf. sptexceptionlist.xml)
    /// </summary>
    public enum ErrorCodes
    {
        InternalError = 1,
        InvalidOrMissingData = 2,
        FeatureNotAvailable = 3,
        ServerUnavailable = 4,
        EngineNotReady = 5,
        OperationInProgress = 6,

        AccountInvalidOrMissingKey = 4353,
        AccountDisabled = 4354,
        AccountStarterNotCreated = 4355,
        AccountAlreadyActivated = 4356,
        AccountBadCredentials = 4357,
        AccountExpired = 4358,
        DIENotAvailable = 4609,
        DIEDownloadError = 4610
    }
}
