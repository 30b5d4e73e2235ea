namespace Lorsatro.SELDATRA.API.Processing
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// L’objet UnitPrice représente la valeur de la cellule UnitPrice du métré éditeur DPGF / DQE.
    /// </summary>
    [Guid("5f0992b6-dfb3-4f29-b950-4f63d65fb690")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemUnitPrice : IWorkItemField<INumericValue>
    {
        /// <summary>
        /// Retourne la valeur actuelle de la cellule UnitPrice, potentiellement modifiée par un traitement de la Zalvatro.
        /// </summary>
        [DispId(1)]
        new INumericValue Current { get; }

        /// <summary>
        /// Retourne la valeur originale de la cellule UnitPrice, telle que saisie par l’éditeur.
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
