/*
 * Supplies the checkers run over an imported BOQ: duplicate and link checks for imported items and
 * for unit prices.
 */
using System.Collections.Generic;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.Processing.Referencing;

namespace Lorsatro.SELDATRA.Processing.Import
{
	/// <summary>
	/// Factory de construction des checkers de l'import
	/// </summary>
	internal class ImportBOQReportingCheckerFactory : IBOQReportingCheckerFactory
	{
		private readonly IProcessingConfig _config;

		public ImportBOQReportingCheckerFactory(IProcessingConfig config)
		{
			_config = config;
		}

		public IEnumerable<IBOQReportingChecker> GetCheckers()
		{
			// Each call builds a new list of four new checkers, in this order; only the import
			// link checker reads the config's app and user settings.
			var checkers = new List<IBOQReportingChecker>
			           	{
			           		new ImportDuplicatesChecker(),
			           		new ImportLinkedChecker(_config.AppConfig, _config.UserConfig),
			           		new UnitPriceDuplicatesChecker(),
			           		new UnitPriceLinkedChecker()
			           	};
			return checkers;
		}
	}
}
