namespace Lorsatro.SELDATRA.Processing.Formatter
{
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Editor;
    using Lorsatro.SELDATRA.Processing.Properties;
    using Lorsatro.SELDATRA.Reporting;

    /// <summary>
    /// Règle de longueur maximale des intitulés
    /// </summary>
    public class DesignationMaxLengthRule : MaxLengthRuleBase<ComWorkItemBase>
    {
        #region Constructors

        /// <summary>
        /// Crée un nouvelle instance 
        /// </summary>
        /// <param name="maxLength">longueur max de l'intitulé</param>
        public DesignationMaxLengthRule(int maxLength)
            : base(maxLength)
        {
        }

        #endregion

        #region Implementation of BuilderBase

        /// <summary>
        /// Modifie la valeur courante de la ligne
        /// </summary>
        /// <param name="workItem">ligne à éditer</param>
        /// <param name="newValue">Nouvelle valeur de l'intitulé</param>
        protected override void DoUpdateValue(ComWorkItemBase workItem, string newValue)
        {
            // The designation is changed through the work item editor with this rule passed along,
            // rather than written directly.
            WorkItemEditor editor = EditorFactory.EditWorkItem();
            editor.SetDesignation(workItem, newValue, this);
        }

        #endregion

        #region Implementation of MaxLengthRuleBase<ComWorkItemBase>

        /// <summary>
        /// Récupère le nom de l'élément observé
        /// </summary>
        /// <returns>Nom</returns>
        protected override string GetChangeProviderName()
        {
            return FormatRes.DesignationMaxLengthRule;
        }

        /// <summary>
        /// Récupère la valeur d'origine de la ligne.
        /// </summary>
        /// <param name="workItem">Ligne sur laquelle récupérer la valeur</param>
        /// <returns>Intitulé d'origine</returns>
        protected override string GetOriginalValue(ComWorkItemBase workItem)
        {
            // Returns Current, so the length is measured on a designation that other rules may
            // already have changed.
            return workItem.Designation.Current.Value;
        }

        /// <summary>
        /// Détail d'une tron modification
        /// </summary>
        /// <param name="workItem">Workitem courant</param>
        /// <returns>message du rapport</returns>
        protected override string GetReportMessage(ComWorkItemBase workItem)
        {
            // The report shows the designation as imported (Original) and the maximum length.
            return string.Format(
                FormatRes.DesignationMaxLengthDetail, 
                workItem.Designation.Original.Value, 
                MaxLength);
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
        /// Résumée du rapport
        /// </summary>
        /// <returns>résumé</returns>
        protected override string GetReportSummary()
        {
            // The report fills in the count of lines truncated (#count#).
            return string.Format(FormatRes.DesignationMaxLengthSummary, "#count#");
        }

        #endregion
    }
}
