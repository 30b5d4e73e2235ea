namespace Lorsatro.SELDATRA.Processing.Formatter
{
    using System.Linq;

    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Editor;
    using Lorsatro.SELDATRA.Reporting;

    /// <summary>
    /// A format rule of the import: it checks or changes the bill of quantities and reports what it did.
    /// </summary>
    public interface IFormatRule
    {
        void Format(ComRootItem root, Report report);
    }

    /// <summary>
    /// Makes the rule that one setting of the processing config asks for, or null when the setting is off.
    /// </summary>
    public interface IRuleFactory
    {
        IFormatRule CreateRule(IProcessingConfig cfg);
    }

    /// <summary>
    /// A rule applied to each work item of type T; every item it changes or rejects is reported
    /// under the rule's summary, and each change is recorded under the rule's name.
    /// </summary>
    public abstract class FormatRuleBase<T> : IFormatRule, IChangeProvider where T : ComWorkItemBase
    {
        public string Name
        {
            get { return GetChangeProviderName(); }
        }

        public virtual void Format(ComRootItem root, Report report)
        {
            foreach (T workItem in root.GetFlatWorkItemList().OfType<T>().ToList())
            {
                if (IsInTree(workItem) && Apply(workItem) != FormatRuleAction.None)
                    report.Add(GetReportMessage(workItem), GetReportSeverity(), GetReportSummary(), workItem.InternalId.ToString());
            }
        }

        protected abstract FormatRuleAction Apply(T workItem);

        /// <summary>
        /// False once the item, or a line above it, was deleted or replaced by an earlier change.
        /// </summary>
        internal static bool IsInTree(ComWorkItemBase workItem)
        {
            for (ComGroupItemBase parent = workItem.Parent.Current.Value; parent != null; workItem = parent, parent = parent.Parent.Current.Value)
            {
                if (!parent.WorkItems.Contains(workItem))
                    return false;
            }
            return workItem is ComRootItem;
        }

        internal static string Describe(ComWorkItemBase workItem)
        {
            return (workItem.PriceNumber.Current.Value + " " + workItem.Designation.Current.Value).Trim();
        }

        protected abstract string GetChangeProviderName();

        protected abstract string GetReportMessage(T workItem);

        protected abstract ReportSeverity GetReportSeverity();

        protected abstract string GetReportSummary();
    }

    /// <summary>
    /// Cuts a text cell to MaxLength characters (no limit when 0).
    /// </summary>
    public abstract class MaxLengthRuleBase<T> : FormatRuleBase<T> where T : ComWorkItemBase
    {
        protected MaxLengthRuleBase(int maxLength)
        {
            MaxLength = maxLength;
        }

        public int MaxLength { get; private set; }

        protected override FormatRuleAction Apply(T workItem)
        {
            string value = GetOriginalValue(workItem) ?? string.Empty;
            if (MaxLength <= 0 || value.Length <= MaxLength)
                return FormatRuleAction.None;
            DoUpdateValue(workItem, value.Substring(0, MaxLength));
            return FormatRuleAction.ValueChanged;
        }

        protected abstract void DoUpdateValue(T workItem, string newValue);

        protected abstract string GetOriginalValue(T workItem);
    }

    /// <summary>
    /// Rounds a numeric cell of the price items to MaxDecimals decimals.
    /// </summary>
    public abstract class RoundRuleBase : FormatRuleBase<ComWorkItemBase>
    {
        protected RoundRuleBase(int maxDecimals)
        {
            MaxDecimals = maxDecimals;
        }

        public int MaxDecimals { get; private set; }

        protected override FormatRuleAction Apply(ComWorkItemBase workItem)
        {
            var priceItem = workItem as ComPriceItem;
            if (priceItem == null)
                return FormatRuleAction.None;
            double value = GetValue(priceItem);
            double rounded = System.Math.Round(value, MaxDecimals, System.MidpointRounding.AwayFromZero);
            if (rounded == value)
                return FormatRuleAction.None;
            DoModifyValue(priceItem, rounded);
            return FormatRuleAction.ValueChanged;
        }

        protected abstract void DoModifyValue(ComPriceItem workItem, double value);

        protected abstract double GetValue(ComPriceItem workItem);
    }
}
