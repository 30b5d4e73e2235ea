/*
 * Concrete format rules for single cells and for the whole bill. Most derive from FormatRuleBase:
 * its Format loop calls Apply on each matching line still in the tree, and for any result other
 * than None it builds the report entry from the detail, severity and summary the subclass
 * supplies. Edits go through the editor factory with the rule itself as change provider, so each
 * change is recorded under the rule's Name. Detail messages read Original values to show what the
 * line held before the change. A few read Current, which Apply has already updated by then.
 * MaxLineNumber stands apart and reports at most once for the whole bill.
 */
namespace Lorsatro.SELDATRA.Processing.Formatter
{
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Editor;
    using Lorsatro.SELDATRA.Reporting;

    // The format rules that FormatRes names, after DesignationMaxLengthRule and UnitPriceRoundRule.
    // A summary's {0} is the count of reported lines, which the report fills in (#count#).

    /// <summary>
    /// Gives every comment line the price number fixed by the config (PriceNumberForComment).
    /// </summary>
    public class CommentPriceNumberFixedRule : FormatRuleBase<ComCommentItem>
    {
        private readonly string _priceNumber;

        public CommentPriceNumberFixedRule(string priceNumber)
        {
            _priceNumber = priceNumber;
        }

        /// <summary>
        /// Only comment lines reach Apply, because the base loop filters the flat list with OfType.
        /// </summary>
        protected override FormatRuleAction Apply(ComCommentItem workItem)
        {
            // C# string equality is ordinal, so a comment already carrying exactly the fixed
            // number is neither edited nor reported.
            if (workItem.PriceNumber.Current.Value == _priceNumber)
                return FormatRuleAction.None;
            EditorFactory.EditWorkItem().SetPriceNumber(workItem, _priceNumber, this);
            return FormatRuleAction.ValueChanged;
        }

        protected override string GetChangeProviderName() { return FormatRes.CommentPriceNumberFixedRule; }
        protected override string GetReportMessage(ComCommentItem workItem) { return string.Format(FormatRes.CommentPriceNumberFixedDetail, _priceNumber); }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Info; }
        /// <summary>
        /// The same summary format is used by PriceNumberMaxLengthRule, so both rules' entries
        /// share one summary text.
        /// </summary>
        protected override string GetReportSummary() { return string.Format(FormatRes.PriceNumberModifiedSummary, "#count#"); }
    }

    /// <summary>
    /// Truncates the price number of every kind of line, chapters and comments included, since T is
    /// ComWorkItemBase. With MaxLength 3, "12345" becomes "123". A null number counts as empty and
    /// is left alone.
    /// </summary>
    public class PriceNumberMaxLengthRule : MaxLengthRuleBase<ComWorkItemBase>
    {
        public PriceNumberMaxLengthRule(int maxLength) : base(maxLength)
        {
        }

        protected override void DoUpdateValue(ComWorkItemBase workItem, string newValue)
        {
            EditorFactory.EditWorkItem().SetPriceNumber(workItem, newValue, this);
        }

        protected override string GetOriginalValue(ComWorkItemBase workItem) { return workItem.PriceNumber.Current.Value; }
        protected override string GetChangeProviderName() { return FormatRes.PriceNumberMaxLengthRule; }
        /// <summary>
        /// Original still holds the untruncated number, so the message shows what was cut.
        /// </summary>
        protected override string GetReportMessage(ComWorkItemBase workItem) { return string.Format(FormatRes.PriceNumberMaxLengthDetail, workItem.PriceNumber.Original.Value); }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Info; }
        protected override string GetReportSummary() { return string.Format(FormatRes.PriceNumberModifiedSummary, "#count#"); }
    }

    /// <summary>
    /// The same truncation, applied to the unit of price lines only; the base loop's OfType filter
    /// skips every other line type.
    /// </summary>
    public class WorkingUnitMaxLengthRule : MaxLengthRuleBase<ComPriceItem>
    {
        public WorkingUnitMaxLengthRule(int maxLength) : base(maxLength)
        {
        }

        protected override void DoUpdateValue(ComPriceItem workItem, string newValue)
        {
            EditorFactory.EditPriceItem().ChangeUnit(workItem, newValue, this);
        }

        protected override string GetOriginalValue(ComPriceItem workItem) { return workItem.Unit.Current.Value; }
        protected override string GetChangeProviderName() { return FormatRes.WorkingUnitMaxLengthRule; }
        protected override string GetReportMessage(ComPriceItem workItem) { return string.Format(FormatRes.WorkingUnitMaxLengthDetail, workItem.Unit.Original.Value); }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Info; }
        protected override string GetReportSummary() { return string.Format(FormatRes.WorkingUnitModifiedSummary, "#count#"); }
    }

    /// <summary>
    /// Replaces each character of a unit that is not in the allowed list by the replacement text.
    /// </summary>
    public class UnitForbiddenCharactersRule : FormatRuleBase<ComPriceItem>
    {
        /// <summary>
        /// Every character of the unit must appear in this string; IndexOf matches each character
        /// exactly.
        /// </summary>
        private readonly string _allowed;
        private readonly string _replace;

        public UnitForbiddenCharactersRule(string allowed, string replace)
        {
            _allowed = allowed;
            // A null replacement becomes empty, so forbidden characters are then dropped instead
            // of replaced.
            _replace = replace ?? string.Empty;
        }

        protected override FormatRuleAction Apply(ComPriceItem workItem)
        {
            string unit = workItem.Unit.Current.Value ?? string.Empty;
            // An empty or null unit passes, since All is true over no characters, so it is neither
            // changed nor reported.
            if (unit.All(c => _allowed.IndexOf(c) >= 0))
                return FormatRuleAction.None;
            var result = new StringBuilder();
            // Builds the new unit one character at a time. With allowed "m2" and replacement "_",
            // the unit "m³" becomes "m_". A replacement longer than one character makes the unit
            // longer.
            foreach (char c in unit)
                result.Append(_allowed.IndexOf(c) >= 0 ? c.ToString() : _replace);
            EditorFactory.EditPriceItem().ChangeUnit(workItem, result.ToString(), this);
            return FormatRuleAction.ValueChanged;
        }

        protected override string GetChangeProviderName() { return FormatRes.WorkingUnitForbiddenCharacterRule; }
        protected override string GetReportMessage(ComPriceItem workItem)
        {
            // Lists each forbidden character once, taken from the unit as it was before the
            // change; for "m³³" that gives "³".
            string forbidden = new string(workItem.Unit.Original.Value.Where(c => _allowed.IndexOf(c) < 0).Distinct().ToArray());
            return string.Format(FormatRes.WorkingUnitForbiddenCharacterDetail, workItem.Unit.Original.Value, forbidden);
        }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Info; }
        protected override string GetReportSummary() { return string.Format(FormatRes.WorkingUnitModifiedSummary, "#count#"); }
    }

    /// <summary>
    /// Rounds the quantity of price lines through RoundRuleBase, whose Apply returns None for every
    /// other line type.
    /// </summary>
    public class QuantityRoundRule : RoundRuleBase
    {
        public QuantityRoundRule(int maxDecimals) : base(maxDecimals)
        {
        }

        protected override void DoModifyValue(ComPriceItem workItem, double value)
        {
            EditorFactory.EditPriceItem().ChangeQuantity(workItem, value, this);
        }

        protected override double GetValue(ComPriceItem workItem) { return workItem.Quantity.Current.Value; }
        protected override string GetChangeProviderName() { return FormatRes.QuantityRoundRule; }
        protected override string GetReportMessage(ComWorkItemBase workItem)
        {
            // The cast holds because RoundRuleBase reports a change only for ComPriceItem, and
            // this message is built only after such a change.
            var priceItem = (ComPriceItem)workItem;
            // Current already holds the rounded value, because the base loop calls Apply before
            // building the message. With 2 decimals, 0.125 is reported as rounded to 0.13.
            return string.Format(FormatRes.QuantityRoundDetail, priceItem.Quantity.Original.Value, priceItem.Quantity.Current.Value, MaxDecimals);
        }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Info; }
        protected override string GetReportSummary() { return string.Format(FormatRes.QuantityRoundSummary, "#count#"); }
    }

    /// <summary>
    /// Reports the price lines without a quantity (QuantityMandatory).
    /// </summary>
    public class QuantityMandatoryRule : FormatRuleBase<ComPriceItem>
    {
        protected override FormatRuleAction Apply(ComPriceItem workItem)
        {
            // Only an exact zero fails, so a quantity such as 0.0001 passes, and lines with IsPM
            // set are exempt. A failing line is reported as a warning and left unchanged.
            return workItem.Quantity.Current.Value == 0 && !workItem.IsPM ? FormatRuleAction.ValidationFailed : FormatRuleAction.None;
        }

        protected override string GetChangeProviderName() { return FormatRes.QuantityMandatoryRule; }
        protected override string GetReportMessage(ComPriceItem workItem) { return string.Format(FormatRes.QuantityMandatoryDetail, "[" + Describe(workItem) + "]"); }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Warning; }
        protected override string GetReportSummary() { return string.Format(FormatRes.QuantityMandatorySummary, "#count#"); }
    }

    /// <summary>
    /// Reports the negative unit prices (UnitPriceAllowNegative off).
    /// </summary>
    public class UnitPriceNotNegativeRule : FormatRuleBase<ComPriceItem>
    {
        protected override FormatRuleAction Apply(ComPriceItem workItem)
        {
            // Zero is allowed. Only a strictly negative current price is reported, as an error,
            // and the value is never modified.
            return workItem.UnitPrice.Current.Value < 0 ? FormatRuleAction.ValidationFailed : FormatRuleAction.None;
        }

        protected override string GetChangeProviderName() { return FormatRes.UnitPriceNotNegativeRule; }
        protected override string GetReportMessage(ComPriceItem workItem)
        {
            // The price is formatted with the current culture, so its decimal separator follows
            // the user's settings.
            return string.Format(FormatRes.UnitPriceNotNegativeDetail, workItem.UnitPrice.Current.Value.ToString(CultureInfo.CurrentCulture), Describe(workItem));
        }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Error; }
        protected override string GetReportSummary() { return string.Format(FormatRes.ValidationErrorSummary, "#count#"); }
    }

    /// <summary>
    /// Reports a bill of quantities longer than MaxLineCount lines.
    /// </summary>
    public class MaxLineNumber : IFormatRule
    {
        private readonly int _maxLineCount;

        public MaxLineNumber(int maxLineCount)
        {
            _maxLineCount = maxLineCount;
        }

        public void Format(ComRootItem root, Report report)
        {
            // Counts every line the flat list returns, whatever its type.
            int count = root.GetFlatWorkItemList().Count();
            // Reports once, as an error, only when the count exceeds the maximum; a count equal to
            // it passes. No single line is attached to the entry, so its id is empty.
            if (count > _maxLineCount)
                report.Add(string.Format(FormatRes.MaxLineNumberDetail, count), ReportSeverity.Error,
                    string.Format(FormatRes.MaxLineNumber, _maxLineCount), string.Empty);
        }
    }
}
