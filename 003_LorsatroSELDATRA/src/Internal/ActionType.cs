using System;

namespace Lorsatro.SELDATRA.Internal
{
    /// <summary>
    /// Passed to IInternalDetectionEngine.InitDealProcess to choose which deal process starts.
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Action de réimport à partir du DCE du site depuis l’interface de traitement.
        /// </summary>
        DealImport,

        /// <summary>
        /// Action de récupération de la DIE depuis le service Auction matching.
        /// </summary>
        DIEImport,
    }
}
