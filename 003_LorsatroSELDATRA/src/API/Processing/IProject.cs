namespace Lorsatro.SELDATRA.API.Processing
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Représente un projet valide. C’est à dire un projet Editeur qui a subi le processus d' import.
    /// </summary>
    [Guid("9bf53378-3410-4317-9b95-3cdc86b64269")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IProject
    {
        /// <summary>
        /// Retourne l’identifiant interne du projet, généré lors de l'import par le module Processing.
        /// </summary>
        [DispId(1)]
        string Id { get; }

        /// <summary>
        /// Obtient le nom du projet, tel qu’il apparaît dans l’entête du métré éditeur
        /// </summary>
        [DispId(2)]
        string Name { get; }

        /// <summary>
        /// Obtient les informations du contrat, tel qu’elles apparaissent dans l’entête du métré éditeur
        /// </summary>
        [DispId(3)]
        IContract Contract { get; }

        /// <summary>
        /// Obtient le bordereau des prix du sous-détail représenté par ce projet
        /// </summary>
        [DispId(4)]
        IBillOfQuantity BillOfQuantity { get; }

        /// <summary>
        /// Obtient la collection des messages signalés par l’importeur au cour du processus d’import
        /// </summary>
        [DispId(5)]
        IMessageCollection Messages { get; }

        /// <summary>
        /// Obtient le chemin du fichier ayant servi à l’import de ce projet
        /// </summary>
        [DispId(6)]
        string Path { get; }

        /// <summary>
        /// Référence interne
        /// </summary>
        [DispId(7)]
        string Reference { get; }
    }
}
