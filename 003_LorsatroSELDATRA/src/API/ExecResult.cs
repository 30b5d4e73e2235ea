using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Définie les différents résultat d'exécution d'une tâche.
    /// </summary>
    [Guid("32468969-ea39-49a0-8ccc-28419319b01a"), ComVisible(true)]
    public enum ExecResult
    {
        /// <summary>
        /// La tâche s'est terminée avec succès.
        /// </summary>
        [DispId(1)] Completed = 0,

        /// <summary>
        /// L'utilisateur a explicitement demandé l'arrêt de la tâche sans toutefois qu'il y ait un problème.
        /// </summary>
        [DispId(2)] Cancelled = -1,

        /// <summary>
        /// Une erreur a eu lieu et a interrompu la tâche avant son terme.
        /// </summary>
        [DispId(3)] Failed = -2
    }
}
