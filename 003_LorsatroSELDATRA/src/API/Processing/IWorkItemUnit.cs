using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// L’objet Unit représente la valeur de la cellule Unit du métré éditeur DPGF / DQE
    /// </summary>
    [Guid("52bb6c76-9cd4-40ea-866d-a00a6a16f044")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemUnit : IWorkItemField<IStringValue>
    {/// <summary>
        /// Retourne la valeur actuelle de la cellule Unit, potentiellement modifiée par un traitement de la Zalvatro
        /// </summary>
        [DispId(1)]
        new IStringValue Current { get; }

        /// <summary>
        /// Retourne la valeur originale de la cellule Unit, telle que saisie par l’éditeur.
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
