using System;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Internal
{
    /// <summary>
    /// Service bloquant la boucle du moteur.
    /// </summary>
    internal interface IInternalDIEDownloader
    {
        /// <summary>
        /// Démarre le téléchargement des DIE
        /// </summary>
        /// <returns></returns>
        bool Start(Func<bool> condition);
    }
}
