namespace Lorsatro.SELDATRA.API.Processing
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Représente l'objet ayant en charge de produire les documents en cours d' export
    /// </summary>
    [Guid("feee5573-72cf-445f-8f5f-a324511cd481")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IProjectExporter
    {
        /// <summary>
        /// Charge le projet à exporter depuis Zalvatro
        /// </summary>
        /// <param name="documentId">Identifiant interne du projet à exporter</param>
        [DispId(128)]
        void LoadData(string documentId);

        /// <summary>
        /// Exporte le projet chargé dans un fichier de sortie
        /// </summary>
        /// <returns></returns>
        [DispId(129)]
        ExecResult Run();

        /// <summary>
        /// Génère les documents en format pdf
        /// </summary>
        /// <param name="folder">Le chemin du dossier ou doivent être générés les fichiers PDF</param>
        /// <returns></returns>
        [DispId(130)]
        IPDFGeneration GeneratePDFFiles(string folder);

        /// <summary>
        /// Rapport d’execution
        /// </summary>
        [DispId(1)]
        IReport Report { get; }
    }
}
