using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente un fichier DCE publié dans l'appel d'offre
    /// </summary>
    [ComVisible(true)]
    [Guid("81cbd17f-f5bf-415d-a0ef-e3cca3d72bd4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDCEFile
    {
        /// <summary>
        /// Nom du fichier
        /// </summary>
        [DispId(1)]
        [Obsolete("Cette donnée n'est plus disponible. Contient toujours une chaîne vide.")]
        [DescriptionAttribute("Cette donnée n'est plus disponible. Contient toujours une chaîne vide.")]
        string Name { get; }

        /// <summary>
        /// Extension de fichier
        /// </summary>
        [DispId(2)]
        [Obsolete("Cette donnée n'est plus disponible. Contient toujours une chaîne vide.")]
        [DescriptionAttribute("Cette donnée n'est plus disponible. Contient toujours une chaîne vide.")]
        string FileType { get; }

        /// <summary>
        /// Date de publication du fichier DCE
        /// </summary>
        [DispId(3)]
        [DescriptionAttribute("Date de publication du fichier DCE.")]
        DateTime PublishedOn { get; }

        /// <summary>
        /// Type de document
        /// </summary>
        [DispId(4)]
        [DescriptionAttribute("Type de document.")]
        DCEFileType Type { get; }
    }
}
