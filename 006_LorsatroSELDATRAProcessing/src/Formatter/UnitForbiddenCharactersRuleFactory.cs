namespace Lorsatro.SELDATRA.Processing.Formatter
{
    using Lorsatro.SELDATRA.API.Processing;

    /// <summary>
    /// Usine de création de la règle <see cref="UnitForbiddenCharactersRule"/>
    /// </summary>
    internal class UnitForbiddenCharactersRuleFactory : IRuleFactory
    {
        #region Implementation of IRuleFactory

        /// <summary>
        /// Créé la règle <see cref="UnitForbiddenCharactersRule"/>
        /// </summary>
        /// <returns>Instance de la règle <see cref="UnitForbiddenCharactersRule"/></returns>
        public IFormatRule CreateRule(IProcessingConfig cfg)
        {
            // When no allowed characters are configured (null or empty), no rule is created and
            // null is returned, so callers must accept a null rule. The replacement string is
            // passed as configured.
            return string.IsNullOrEmpty(cfg.AppConfig.UnitAllowedChars) ?
                null : new UnitForbiddenCharactersRule(
                    cfg.AppConfig.UnitAllowedChars, 
                    cfg.AppConfig.UnitReplaceString);
        }

        #endregion
    }
}
