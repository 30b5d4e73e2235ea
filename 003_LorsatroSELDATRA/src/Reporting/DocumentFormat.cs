namespace Lorsatro.SELDATRA.Reporting
{
    /// <summary>
    /// Décrit un format d'export des documents produits par le système.
    /// </summary>
    public enum DocumentFormat
    {
        /// <summary>
        /// Document html.
        /// </summary>
        Html,
        /// <summary>
        /// Document rtf.
        /// </summary>
        Rtf,
    }
}
