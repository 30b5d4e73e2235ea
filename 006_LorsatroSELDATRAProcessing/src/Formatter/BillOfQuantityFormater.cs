/*
 * Applies the bill of quantity format rules to a root item. A static table of factories, in a
 * fixed order, decides from the processing config which rules exist; Format builds them afresh on
 * each call and runs them one after another over the same root, each seeing the tree as the rules
 * before it left it, all writing into the one report given to the constructor.
 */
namespace Lorsatro.SELDATRA.Processing.Formatter
{
    using System.Collections.Generic;

    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Reporting;

    /// <summary>
    /// Runs, in order, the format rules that the processing config switches on.
    /// </summary>
    public class BillOfQuantityFormater
    {
        /// <summary>
        /// The order here is the order the rules run. The paired chapter, comment and level entries
        /// test opposite values of one setting, so at most one rule of each pair is made;
        /// UnitForbiddenCharactersRuleFactory and UnitPriceRoundRuleFactory decide through their
        /// own CreateRule.
        /// </summary>
        private static readonly IRuleFactory[] Factories =
            {
                new RuleFactory(c => c.AppConfig.ChapterImportMode == ImportMode.Exclude, c => new ChapterDeleteRule()),
                new RuleFactory(c => c.AppConfig.ChapterImportMode == ImportMode.Change, c => new ChapterToCommentRule()),
                new RuleFactory(c => c.AppConfig.CommentImportMode == ImportMode.Exclude, c => new CommentDeleteRule()),
                new RuleFactory(c => c.AppConfig.CommentImportMode == ImportMode.Change, c => new CommentToPriceRule(c.AppConfig.QuantityDefaultValue, c.AppConfig.UnitDefaultValue)),
                new RuleFactory(c => c.AppConfig.ChapterMandatory, c => new ChapterMandatoryRule()),
                new RuleFactory(c => c.AppConfig.MaxLevel > 0 && c.AppConfig.MaxLevelAction == MaxLevelAction.Top, c => new LevelByTopRule(c.AppConfig.MaxLevel)),
                new RuleFactory(c => c.AppConfig.MaxLevel > 0 && c.AppConfig.MaxLevelAction == MaxLevelAction.Bottom, c => new LevelByBottomRule(c.AppConfig.MaxLevel)),
                new RuleFactory(c => c.AppConfig.MaxLineCount > 0, c => new MaxLineNumber(c.AppConfig.MaxLineCount)),
                new RuleFactory(c => c.AppConfig.PriceNumberForComment, c => new CommentPriceNumberFixedRule(c.AppConfig.PriceNumberForComment)),
                new RuleFactory(c => c.AppConfig.PriceNumberMandatory, c => new PriceNumberMandatoryRule(c.AppConfig.PriceNumberRenumberingScope)),
                new RuleFactory(c => !c.AppConfig.PriceNumberAllowAlpha, c => new PriceNumberNotAlphaNumericRule(c.AppConfig.PriceNumberRenumberingScope)),
                new RuleFactory(c => c.AppConfig.PriceNumberMaxLength > 0, c => new PriceNumberMaxLengthRule(c.AppConfig.PriceNumberMaxLength)),
                new RuleFactory(c => c.AppConfig.DesignationMaxLength > 0, c => new DesignationMaxLengthRule(c.AppConfig.DesignationMaxLength)),
                new UnitForbiddenCharactersRuleFactory(),
                new RuleFactory(c => c.AppConfig.UnitMaxLength > 0, c => new WorkingUnitMaxLengthRule(c.AppConfig.UnitMaxLength)),
                new RuleFactory(c => c.AppConfig.QuantityDecimals > 0, c => new QuantityRoundRule(c.AppConfig.QuantityDecimals)),
                new RuleFactory(c => c.AppConfig.QuantityMandatory, c => new QuantityMandatoryRule()),
                new UnitPriceRoundRuleFactory(),
                new RuleFactory(c => !c.AppConfig.UnitPriceAllowNegative, c => new UnitPriceNotNegativeRule())
            };

        private readonly IProcessingConfig _config;
        private readonly Report _report;

        /// <summary>
        /// Config and report are kept as given and read only when Format runs.
        /// </summary>
        public BillOfQuantityFormater(IProcessingConfig config, Report report)
        {
            _config = config;
            _report = report;
        }

        public void Format(ComRootItem root)
        {
            foreach (IFormatRule rule in GetRules())
                rule.Format(root, _report);
        }

        /// <summary>
        /// Rules are created lazily while Format iterates, so the config is read at each Format
        /// call and a factory returning null adds no rule.
        /// </summary>
        private IEnumerable<IFormatRule> GetRules()
        {
            foreach (IRuleFactory factory in Factories)
            {
                IFormatRule rule = factory.CreateRule(_config);
                if (rule != null)
                    yield return rule;
            }
        }

        /// <summary>
        /// Makes a rule when its setting is on (true, or a non-empty text).
        /// </summary>
        private class RuleFactory : IRuleFactory
        {
            private readonly System.Func<IProcessingConfig, object> _setting;
            private readonly System.Func<IProcessingConfig, IFormatRule> _create;

            public RuleFactory(System.Func<IProcessingConfig, object> setting, System.Func<IProcessingConfig, IFormatRule> create)
            {
                _setting = setting;
                _create = create;
            }

            /// <summary>
            /// Equals(value, true) holds only for a boxed bool true, so a false comparison or a
            /// number gives no rule; a string counts as on when it has at least one character, so
            /// "" gives none and "X" creates the rule.
            /// </summary>
            public IFormatRule CreateRule(IProcessingConfig cfg)
            {
                object value = _setting(cfg);
                return Equals(value, true) || (value is string && ((string)value).Length > 0) ? _create(cfg) : null;
            }
        }
    }
}
