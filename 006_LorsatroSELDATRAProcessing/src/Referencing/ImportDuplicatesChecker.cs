using System.Collections.Generic;
using System.Linq;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.Reporting;

namespace Lorsatro.SELDATRA.Processing.Referencing
{
	/// <summary>
	/// ReportingChecker dédié à l'import d'un
	/// BOQ avec des doublons.
	/// </summary>
	internal class ImportDuplicatesChecker : IBOQReportingChecker
	{
        private readonly WorkitemLineNumberHelper _lineNumberHelper;

	    /// <summary>
		/// Initializes a new instance of the <see cref="ImportDuplicatesChecker"/> class.
		/// </summary>
		public ImportDuplicatesChecker()
		{
			_lineNumberHelper = new WorkitemLineNumberHelper();
		}

		/// <summary>
		/// Traite un avertissement dédié à l'import d'un WorkItemDocument avec des doublons.
		/// </summary>
		/// <param name="workItems">La liste des workItems à vérifier.</param>
		/// <param name="report">Le rapport à compléter.</param>
		public void Check(IList<IWorkItem> workItems, IReportBuilder report)
		{
		    var priceItems = workItems.OfType<IPriceItem>().ToList();
			// Every item in a group shares the same ReferenceItem, so First().ReferenceItem below
			// is the group key.
			var dublicates = from p in priceItems
			                 where p.IsDuplicated
			                 group p by p.ReferenceItem;

			foreach (var duplicate in dublicates)
			{
				var groupedDuplicate = duplicate.ToList();
				var reference = groupedDuplicate.First().ReferenceItem;
				if (reference == null)
					continue;
				// Line numbers are looked up in the full workItems list, not only among the price
				// items.
				var message = string.Format(LinkedItemsProcessRes.ReferenceItemDetail, reference.PriceNumber.Current.Value, reference.Designation.Current.Value, _lineNumberHelper.GetLineNumber(reference, workItems));
				// One warning for the reference comes first, then one warning per duplicate, all
				// under the same summary.
				report.Add(message, ReportSeverity.Warning, LinkedItemsProcessRes.ImportDuplicateSummary, string.Empty);

				foreach (var priceItem in groupedDuplicate)
				{
                    message = string.Format(LinkedItemsProcessRes.DuplicateDetail,
                                            priceItem.PriceNumber.Current.Value,
                                            priceItem.Designation.Current.Value,
                                            _lineNumberHelper.GetLineNumber(priceItem, workItems), 
                                            reference.PriceNumber.Current.Value,
                                            reference.Designation.Current.Value,
                                            _lineNumberHelper.GetLineNumber(reference, workItems));

                    report.Add(message, ReportSeverity.Warning, LinkedItemsProcessRes.ImportDuplicateSummary, string.Empty);
				}
			}
		}
	}
}
