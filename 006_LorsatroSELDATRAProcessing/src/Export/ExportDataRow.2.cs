namespace Lorsatro.SELDATRA.Processing.Export
{
    /// <summary>
    /// Valeur exportée à l'export
    /// </summary>
    internal class ExportDataRow
    {
        #region Properties

        /// <summary>
        /// Identifiant
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Quantité
        /// </summary>
        public double Quantity { get; set; }

        /// <summary>
        /// PU
        /// </summary>
        public double UnitPrice { get; set; }

        #endregion
    }
}
