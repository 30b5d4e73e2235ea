using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{

    /// <summary>
    /// L’objet Parent représente la valeur de la cellule Parent du métré éditeur DPGF / DQE
    /// </summary>
    [Guid("aa6b168a-bd59-4b00-b011-4b5de635dec9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemParent : IWorkItemField<IGroupItemValue>
    {
        /// <summary>
        /// Retourne la valeur actuelle de la cellule Parent, potentiellement modifiée par un traitement de la Zalvatro
        /// </summary>
        [DispId(1)]
        new IGroupItemValue Current { get; }

        /// <summary>
        /// Retourne la valeur originale de la cellule Parent, telle que saisie par l’éditeur.
        /// </summary>
        [DispId(2)]
        new IGroupItemValue Original { get; }

        /// <summary>
        /// Retourne une valeur indiquant si le contenu de la cellule correspondante, a été modifié par une action de la Zalvatro.
        /// </summary>
        [DispId(3)]
        new Boolean IsModified { get; }
    }
}
