using System;

namespace Lorsatro.SELDATRA.Internal
{
    /// <summary>
    /// Représente la méthode qui gérera l'évènement qui notifie l'état d'avancement du téléchargement d'une DIE
    /// </summary>
    public delegate void DIEProgressWrapperEventHandler(Object sender, DIEProgressWrapperEventArgs e);
}
