using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// L’objet Quantity représente la valeur de la cellule Quantity du métré éditeur DPGF / DQE
    /// </summary>
    [Guid("be8d140d-f90a-41c5-b82f-de7c6c1563dd")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemQuantity : IWorkItemField<INumericValue>
    {
        /// <summary>
        /// Retourne la valeur actuelle de la cellule Quantity, potentiellement modifiée par un traitement de la Zalvatro
        /// </summary>
        [DispId(1)]
        new INumericValue Current {get; }
        /// <summary>
        /// Retourne la valeur originale de la cellule Quantity, telle que saisie par l’éditeur.
        /// </summary>
        [DispId(2)]
        new INumericValue Original { get; }

        /// <summary>
        /// Retourne une valeur indiquant si le contenu de la cellule correspondante, a été modifié par une action de la Zalvatro.
        /// </summary>
        [DispId(3)]
        new bool IsModified { get; }
    }
}
