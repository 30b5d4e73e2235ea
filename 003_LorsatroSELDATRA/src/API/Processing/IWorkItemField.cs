using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Interface générique représentant une valeur d’un métré éditeur DPGF / DQE.
    /// </summary>
    [ComVisible(false)]
    public interface IWorkItemField<T>
    {
        /// <summary>
        /// Retourne la valeur actuelle de la cellule, potentiellement modifiée par un traitement de la Zalvatro.
        /// </summary>
        [DispId(1)]
        T Current { get; }

        /// <summary>
        /// Retourne la valeur originale de la cellule, telle que saisie par l’éditeur.
        /// </summary>
        [DispId(2)]
        T Original { get; }

        /// <summary>
        /// Retourne une valeur indiquant si le contenu de la cellule correspondante, a été modifié par une action de la Zalvatro.
        /// </summary>
        [DispId(3)]
        bool IsModified { get; }
    }
}
