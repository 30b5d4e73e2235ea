using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// L’objet Type représente la valeur de la cellule Type du métré éditeur DPGF / DQE
    /// </summary>
    [Guid("c9a834f0-a70c-4a4c-a21e-9eaca9c3a9b6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemType : IWorkItemField<IWorkItemTypeValue>
    {
        /// <summary>
        /// Retourne la valeur actuelle de la cellule Type, potentiellement modifiée par un traitement de la Zalvatro
        /// </summary>
        [DispId(1)]
        new IWorkItemTypeValue Current { get; }

        /// <summary>
        /// Retourne la valeur originale de la cellule Type, telle que saisie par l’éditeur.
        /// </summary>
        [DispId(2)]
        new IWorkItemTypeValue Original { get; }

        /// <summary>
        /// Retourne une valeur indiquant si le contenu de la cellule correspondante, a été modifié par une action de la Zalvatro.
        /// </summary>
        [DispId(3)]
        new Boolean IsModified { get; }
    }
}
