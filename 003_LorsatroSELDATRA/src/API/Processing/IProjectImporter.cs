namespace Lorsatro.SELDATRA.API.Processing
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represente l'objet ayant en charge d’extraire les informations d’un métré d’éditeur
    /// </summary>
    [Guid("6faf9e2b-f38e-41d4-a25f-ce638df04158")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IProjectImporter
    {
        /// <summary>
        /// Retourne le rapport de l’exécution du processus d’import
        /// </summary>
        [DispId(2)]
        IReport Report { get; }

        /// <summary>
        /// Effectue les opérations de mise en forme du document chargé dans l’éditeur.
        /// </summary>
        [DispId(128)]
        void Format();

        /// <summary>
        /// Facilite la navigation entre l’éditeur et l’importeur en retournant inchangé l’objet document Excel dont la référence est passée en paramètre.
        /// Par la suite l’exécution du script est arrêté jusqu’au prochain appel à la méthode Done.
        /// </summary>
        [DispId(129)]
        IBillOfQuantityEditor Edit();

        /// <summary>
        /// Notifie l’importeur de la fin de l’édition manuelle du fichier Excel du métré de l’éditeur
        /// </summary>
        [DispId(130)]
        void Done();

        /// <summary>
        /// Transforme les données dans un format compatible avec les outil seldaTra Bpx
        /// </summary>
        /// <returns></returns>
        [DispId(131)]
        string SaveToTxt();

        /// <summary>
        /// Transforme les données dans un format compatible avec les outil seldaTra Bpx
        /// </summary>
        /// <returns></returns>
        [DispId(132)]
        string SaveToXml();
    }
}
