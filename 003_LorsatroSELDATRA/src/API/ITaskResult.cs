using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Résultat de l'exécution d'une tâche.
    /// </summary>
    [Guid("5d675097-ff60-43a7-bf62-b0d047a4d713"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITaskResult
    {
        /// <summary>
        /// Indique le résultat de la dernière exécution de la tâche.
        /// </summary>
        [DispId(1)]
        ExecResult Result { get; }

        /// <summary>
        /// Message publié.
        /// </summary>
        [DispId(2)]
        string Message { get; }
    }
}
