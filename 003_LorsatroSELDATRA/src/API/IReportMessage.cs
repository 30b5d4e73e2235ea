using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Reporting;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Message collecté durant l'exécution du programme ou émis par le programme.
    /// </summary>
    [Guid("45289823-532f-4367-bbc3-6f035ffa7329"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IReportMessage
    {
        /// <summary>
        /// Pour la messagerie, le texte du message.
        /// </summary>
        [DispId(1)]
        string Text { get; }

        /// <summary>
        /// Pour la messagerie, la sévérité du message.
        /// </summary>
        [DispId(2)]
        ReportSeverity Severity { get; }

        /// <summary>
        /// Pour la messagerie, indique si le message dispose ("hassDetails = true") ou pas des détails.
        /// </summary>
        [DispId(3)]
        bool HasDetails { get; }

        /// <summary>
        /// Les explications d'un message d'entête d'un ensemble de messages.
        /// </summary>
        [DispId(4)]
        IReportMessageCollection Details { get; }
    }
}
