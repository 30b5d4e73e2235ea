using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// L’objet Designation représente la valeur de la cellule Designation du métré éditeur DPGF / DQE.
    /// </summary>
    [Guid("63e40920-070e-47c4-b280-164389e33345")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemDesignation : IWorkItemField<IStringValue>
    {
        /// <summary>
        /// Retourne la valeur actuelle de la cellule Designation, potentiellement modifiée par un traitement de la Zalvatro
        /// </summary>
        [DispId(1)]
        new IStringValue Current {get; }
        
        /// <summary>
        /// Retourne la valeur originale de la cellule Designation, telle que saisie par l’éditeur.
        /// </summary>
        [DispId(2)]
        new IStringValue Original {get; }

        /// <summary>
        /// Retourne une valeur indiquant si le contenu de la cellule correspondante, a été modifié par une action de la Zalvatro.
        /// </summary>
        [DispId(3)]
        new bool IsModified {get; }
    }
}
