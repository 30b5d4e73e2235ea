using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente un document d'information à destination des entreprises
    /// </summary>
    [ComVisible(true)]
    [Guid("2b888d4c-1248-4e8b-8afc-a47d966dcc65")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDIE
    {
        /// <summary>
        /// Date de publication du DIE
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.ComponentModel.DescriptionAttribute("Date de publication du DIE.")]
        System.DateTime PublishedOn { get; }

        /// <summary>
        /// Date de dernière modification du DIE
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.ComponentModel.DescriptionAttribute("Date de dernière modification du DIE.")]
        System.DateTime LastModifiedOn { get; }

        /// <summary>
        /// Statut du DIE
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.ComponentModel.DescriptionAttribute("Statut du DIE.")]
        DIEStatus Status { get; }
    }
}
