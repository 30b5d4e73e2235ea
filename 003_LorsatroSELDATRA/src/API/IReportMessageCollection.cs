using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Collection de message (d'erreur, d'avertissement ou d'information) émis par le programme.
    /// </summary>
    [Guid("b34023fc-d78f-4c2e-8d0c-b6b8e8d6181b"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IReportMessageCollection
    {
        /// <summary>
        /// Retourne le nombre de messages de la collection.
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// Retourne le message d'index donné de la collection.
        /// </summary>
        /// <param name="index">Index de l'élément.</param>
        [DispId(2)]
        IReportMessage this[int index] { get; }
    }
}
