using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// L’objet PriceNumber représente la valeur de la cellule PriceNumber du métré éditeur DPGF / DQE
    /// </summary>
    [Guid("f956992f-2583-45b5-9fc2-ca2569a2037a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemPriceNumber : IWorkItemField<IStringValue>
    {
        /// <summary>
        /// Retourne la valeur actuelle de la cellule PriceNumber, potentiellement modifiée par un traitement de la Zalvatro
        /// </summary>
        [DispId(1)]
        new IStringValue Current { get; }

        /// <summary>
        /// Retourne la valeur originale de la cellule PriceNumber, telle que saisie par l’éditeur.
        /// </summary>
        [DispId(2)]
        new IStringValue Original { get; }

        /// <summary>
        /// Retourne une valeur indiquant si le contenu de la cellule correspondante, a été modifié par une action de la Zalvatro.
        /// </summary>
        [DispId(3)]
        new bool IsModified { get; }
    }
}
