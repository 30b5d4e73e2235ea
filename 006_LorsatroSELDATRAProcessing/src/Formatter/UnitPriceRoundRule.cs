namespace Lorsatro.SELDATRA.Processing.Formatter
{
    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Editor;
    using Lorsatro.SELDATRA.Processing.Properties;
    using Lorsatro.SELDATRA.Reporting;

    /// <summary>
    /// Règle d'arrondi des prix unitaires
    /// </summary>
    public class UnitPriceRoundRule : RoundRuleBase
    {
        #region Constructors

        /// <summary>
        /// Crée un nouvelle instance 
        /// </summary>
        /// <param name="maxDecimals">Maximum d'arrondi après virgule</param>
        public UnitPriceRoundRule(int maxDecimals)
            : base(maxDecimals)
        {
        }

        #endregion

        #region Implementation of BuilderBase

        /// <summary>
        /// Modifie la valeur courante de la ligne
        /// </summary>
        /// <param name="workItem">ligne à éditer</param>
        /// <param name="value">Valeur à modifier</param>
        protected override void DoModifyValue(ComPriceItem workItem, double value)
        {
            // The change goes through the price editor with this rule passed along, rather than
            // writing UnitPrice directly.
            PriceItemEditor editor = EditorFactory.EditPriceItem();
            editor.ChangeUnitPrice(workItem, value, this);
        }

        #endregion

        #region Implementation of RoundRuleBase

        /// <summary>
        /// Récupère le nom du provider du changement
        /// </summary>
        /// <returns>Nom du provider</returns>
        protected override string GetChangeProviderName()
        {
            return FormatRes.UnitPriceRoundRule;
        }

        /// <summary>
        /// Récupère le message du rapport 
        /// </summary>
        /// <returns>Message du rapport</returns>
        protected override string GetReportMessage(ComWorkItemBase workItem)
        {
            // Assumes the line is a price item, since the rule works on ComPriceItem.
            IPriceItem priceItem = workItem.AsPrice;
            // Original is the imported unit price and Current is the price after rounding, so both
            // appear in the report, with the number of decimals.
            return string.Format(
                FormatRes.UnitPriceRoundDetail,
                priceItem.UnitPrice.Original.Value,
                priceItem.UnitPrice.Current.Value,
                MaxDecimals);
        }

        /// <summary>
        /// Récupère la sévérité du rapport
        /// </summary>
        /// <returns>Sévérité</returns>
        protected override ReportSeverity GetReportSeverity()
        {
            return ReportSeverity.Info;
        }

        /// <summary>
        /// Récupère le résumé du rapport
        /// </summary>
        /// <returns>Résumé</returns>
        protected override string GetReportSummary()
        {
            // The same summary text is used for every line this rule changes, which lets the
            // report gather them and fill in their count (#count#).
            return string.Format(FormatRes.UnitPriceModifiedSummary, "#count#");
        }

        /// <summary>
        /// Récupère la valeur de la ligne
        /// </summary>
        /// <param name="workItem">ligne à considérer</param>
        /// <returns>Valeur avant modification</returns>
        protected override double GetValue(ComPriceItem workItem)
        {
            // Reads Current, so a price already changed by another rule is rounded from its
            // changed value.
            return workItem.UnitPrice.Current.Value;
        }

        #endregion
    }
}
