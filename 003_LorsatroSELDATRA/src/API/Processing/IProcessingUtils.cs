namespace Lorsatro.SELDATRA.API.Processing
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Classe static permettant de d'accéder a certains objets utilitaire prédéfinis, chargé lors de l'initialisation du module Processing
    /// </summary>
    [Guid("0b0cbcbd-2362-4588-9788-625e45857cde")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IProcessingUtils
    {
        /// <summary>
        /// Retourne un projet null. Pratique par exemple pour exporter les documents vierges depuis seldatraUI.
        /// </summary>
        [DispId(1)]
        IProject NullProject { get; }
    }
}
