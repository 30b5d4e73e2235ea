using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// L’objet Level représente la valeur de la cellule Level du métré éditeur DPGF / DQE
    /// </summary>
    [Guid("dab6448c-fbca-4eac-a9b5-6d52a786c4d3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemLevel : IWorkItemField<IIntegerValue>
    {
        /// <summary>
        /// Retourne la valeur actuelle de la cellule Level, potentiellement modifiée par un traitement de la Zalvatro
        /// </summary>
        [DispId(1)]
        new IIntegerValue Current { get; }

        /// <summary>
        /// Retourne la valeur originale de la cellule Level, telle que saisie par l’éditeur.
        /// </summary>
        [DispId(2)]
        new IIntegerValue Original { get; }

        /// <summary>
        /// Retourne une valeur indiquant si le contenu de la cellule correspondante, a été modifié par une action de la Zalvatro.
        /// </summary>
        [DispId(3)]
        new Boolean IsModified { get; }
    }
}
