namespace Lorsatro.SELDATRA.Api.Processing.UI
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Obsolete methods keep DispIds 128 to 130, so late-bound scripts that call those ids still
    /// reach the old methods. Their replacements take new ids (134, 136, 137) and do not reuse
    /// those slots. Add new members after 137, and never renumber existing ones. If a caller leaves
    /// out ImportProject's dealId, it defaults to 0. ImportProjectFromDisk takes a path instead of
    /// a deal.
    /// </summary>
    [Guid("d4ed8c67-1284-40a6-b7d9-2405aa1cc744")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IProcessingUI
    {
        /// <summary>
        /// This is the only property and it uses DispId 1. Methods start at 128, the same split
        /// used by the other interfaces in this API.
        /// </summary>
        [DispId(1)]
        IProcessingUIOptions Options { get; }

        /// <summary>
        /// Lance l’import d’un projet contenu dans un métré éditeur.
        /// </summary>
        /// <param name="project">Le projet Editeur à traiter.</param>
        /// <param name="generateImportFile">true pour ouvrir le fichier à traiter depuis une application externe (par défaut Excel).</param>
        [DispId(128)]
        [Obsolete("Utiliser la méthode ImportProject()")]
        IImportResult ShowImportWizard([MarshalAs(UnmanagedType.IDispatch)] Lorsatro.SELDATRA.API.Processing.IProject project, bool generateImportFile);

        /// <summary>
        /// Lance l’export d’un projet de type Editeur
        /// </summary>
        /// <param name="project">Le projet Editeur à traiter.</param>
        /// <param name="exportFilePath">Le chemin du dossier de destination du fichier généré.</param>
        [DispId(129)]
        [Obsolete("Utiliser la méthode ExportProject()")]
        Lorsatro.SELDATRA.API.ExecResult ShowExportWizard([MarshalAs(UnmanagedType.IDispatch)] Lorsatro.SELDATRA.API.Processing.IProject project, string exportFilePath);

        /// <summary>
        /// Lance l'affichage des documents au format bpx
        /// </summary>
        /// <param name="project">Le projet Editeur à traiter.</param>
        /// <param name="workItemId">Identifiant de l'élément de référence</param>
        /// <returns></returns>
        [DispId(130)]
        [Obsolete("Utiliser la méthode ViewDocuments()")]
        Lorsatro.SELDATRA.API.ExecResult ShowBPX([MarshalAs(UnmanagedType.IDispatch)] Lorsatro.SELDATRA.API.Processing.IProject project, string workItemId, Lorsatro.SELDATRA.API.Processing.ComDocumentType docType);

        /// <summary>
        /// Lance l’affichage de la boite de settings du module processing
        /// </summary>
        /// <returns></returns>
        [DispId(131)]
        Lorsatro.SELDATRA.API.ExecResult ShowGlobalSettings();

        /// <summary>
        /// Lance l’affichage de la boite de settings utilisateur du module processing
        /// </summary>
        /// <returns></returns>
        [DispId(132)]
        Lorsatro.SELDATRA.API.ExecResult ShowUserSettings();

        /// <summary>
        /// Affiche la boite de dialoge À propos de la Zalvatro
        /// </summary>
        /// <returns></returns>
        [DispId(133)]
        Lorsatro.SELDATRA.API.ExecResult ShowAbout();

        /// <summary>
        /// Lance l’import d’un projet contenu dans un métré éditeur
        /// </summary>
        /// <returns>Le résultat de l'import du projet</returns>
        [DispId(134)]
        IImportResult ImportProject(int dealId = 0);

        /// <summary>
        /// Lance l’import d’un projet contenu dans un métré éditeur
        /// </summary>
        /// <returns>Le résultat de l'import du projet</returns>
        [DispId(135)]
        IImportResult ImportProjectFromDisk(string projectPath);

        /// <summary>
        /// Lance l’export d’un projet de type Editeur
        /// </summary>
        /// <param name="project">Le projet Editeur à traiter.</param>
        /// <param name="exportFilePath">Le chemin du dossier de destination du fichier généré.</param>
        [DispId(136)]
        Lorsatro.SELDATRA.API.ExecResult ExportProject([MarshalAs(UnmanagedType.IDispatch)] Lorsatro.SELDATRA.API.Processing.IProject project, string exportFilePath);

        /// <summary>
        /// Lance l'affichage des documents à partir d'un formulaire du BPU. La vue logique 'DE.DQE' doit être activé dans le documentfactory 
        /// </summary>
        /// <param name="project">Le projet Editeur à traiter.</param>
        /// <param name="workItemId">Identifiant de l'élément de référence</param>
        /// <returns></returns>
        [DispId(137)]
        Lorsatro.SELDATRA.API.ExecResult ViewDocuments([MarshalAs(UnmanagedType.IDispatch)] Lorsatro.SELDATRA.API.Processing.IProject project, string workItemId, Lorsatro.SELDATRA.API.Processing.ComDocumentType docType);
    }
}
