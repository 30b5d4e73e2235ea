using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Processing.Formatter
{
	/// <summary>
	/// Fabrique la règle d'arrondi pour le prix unitaire.
	/// </summary>
	class UnitPriceRoundRuleFactory : IRuleFactory
	{
		public IFormatRule CreateRule(IProcessingConfig cfg)
		{
			int unitPriceRound = cfg.AppConfig.UnitPriceDecimals;
			// Zero or negative decimals give no rule, and the caller receives null.
			return unitPriceRound > 0 ? new UnitPriceRoundRule(unitPriceRound) : null;
		}
	}
}
