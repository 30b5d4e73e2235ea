using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Donnée en relation avec une erreur survenue quelque part lors de l'exécution.
    /// </summary>
    /// <remarks>
    /// SELDATRA utilise un objet Error pour passer les informations d'erreur via le WebAPI. Des données
    /// sont attachées à un objet Error pour des raisons de chiffrage et d'obscurcissement.
    /// </remarks>
    [Guid("cd2da701-d5dc-490c-b84f-a4a5eb845371"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IError
    {
        /// <summary>
        /// Code d'erreur. Non attendu par les serveurs.
        /// </summary>
        [DispId(3)]
        Int64 Code { get; }

        /// <summary>
        /// Message d'erreur.
        /// </summary>
        [DispId(1)]
        string Message { get; }

        /// <summary>
        /// Pile d'appels.
        /// </summary>
        [DispId(2), Obsolete("Cette donnée n'est plus disponible, elle renvoie toujours une chaîne vide.")]
        string StackTrace { get; }
    }
}
