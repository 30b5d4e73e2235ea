using System;

namespace Lorsatro.SELDATRA.Internal
{
    /// <summary>
    /// Evènement de fin de téléchargement d'une DIE
    /// </summary>
    public delegate void DIECompletedWrapperEventHandler(Object sender, DIECompletedWrapperEventArgs e);
}
