/*
 * Gives COM clients deal operations: counts, listings, loading, DCE file access and state flags.
 * Every operation goes through the detection engine of the ExecContext captured at construction.
 * Count methods check the account's type and status before reading the shared counter provider,
 * and each Mark method resets that provider. Most calls are wrapped in ISafeInvoker.SafeInvoke
 * together with a second, alternate value (-1, false, null or an empty collection). That value
 * differs from the 0 a count returns for an account that doesn't qualify.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Internal;
using Lorsatro.Logging;
namespace Lorsatro.SELDATRA.Detection.Services {
	[ComVisible(true)]
	[Guid("fd1f3fff-e1c5-445e-a705-5590a1f79fd8")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DealService : IDealService {

		private readonly ExecContext _context;
		private readonly DealCounterProvider _counterProvider;
		private readonly ISafeInvoker _invoker;


		internal DealService(ISafeInvoker invoker) {
			_invoker = invoker;

			// The context is taken once, here. The account is read from it on each call, so status
			// changes show up without rebuilding the service.
			_context = ExecContext.Current;
			_counterProvider = new DealCounterProvider(_context);
		}

		private IAccount Account => _context.DetectionEngine.Account;


		private void ResetCounters() {
			_counterProvider.Reset();
		}

		int IDealService.CountDealsWithAvailableDIE() {
			return _invoker.SafeInvoke(
				() => ((Account.Type == AccountType.Trial || Account.Type == AccountType.Full) && Account.Status != AccountStatus.Disabled) ?
					   _counterProvider.GetCounters().NbDealsWithAvailableDIE : 0, -1);
		}

		int IDealService.CountNewDeals() {
			return _invoker.SafeInvoke(
				() => Account.Status != AccountStatus.Disabled ?
					   _counterProvider.GetCounters().NbNewDeals : 0, -1);
		}

		public int CountSelectedDeals() {
			return _invoker.SafeInvoke(
				() => ((Account.Type == AccountType.Trial || Account.Type == AccountType.Full) && Account.Status != AccountStatus.Disabled) ?
					_counterProvider.GetCounters().NbSelectedDeals : 0, -1);
		}

		int IDealService.CountUpdatedDeals() {
			return _invoker.SafeInvoke(
				() => (Account.Type == AccountType.Full && Account.Status != AccountStatus.Disabled) ?
					   _counterProvider.GetCounters().NbUpdatedDeals : 0, -1);
		}

		IDIEDownloader IDealService.DownloadDIE(int dealId) {
			return new DIEDownloader(dealId);
		}

		IDCEFilesContainer IDealService.GetDCEFilesContainer(int dealId) {
			// If the summary can't be loaded, the null from SafeInvoke is passed straight into the
			// container.
			var summary = GetDealSummary(dealId);
			return new DCEFilesContainer(summary);
		}

		public IDeal GetDeal(int dealId) {
			var processManager = new DealProcessManager(_context);

			// The DealImport step must succeed before the deal is loaded. Because Process runs
			// outside SafeInvoke, any exception it throws reaches the caller.
			if (!processManager.Process(dealId, ActionType.DealImport))
				return null;

			return _invoker.SafeInvoke(() => _context.InternalDetectionEngine.LoadDeal(dealId), (IDeal)null);
		}

		public IDealSummary GetDealSummary(int dealId) {
			return _invoker.SafeInvoke(() => _context.InternalDetectionEngine.LoadDealSummary(dealId), (IDealSummary)null);
		}

		bool IDealService.IsDIEAvailable(int dealId) {
			return _invoker.SafeInvoke(() => _context.InternalDetectionEngine.IsDIEAvailable(dealId), false);
		}

		IDealSummaryCollection IDealService.ListDealsWithAvailableDIE() {
			return _invoker.SafeInvoke(() => _context.InternalDetectionEngine.ListDealsWithAvailableDIE(),
																			DealSummaryCollection.Empty);
		}

		IDealSummaryCollection IDealService.ListNewDeals() {
			return _invoker.SafeInvoke(() => _context.InternalDetectionEngine.ListNewDeals(),
																			DealSummaryCollection.Empty);
		}

		IDealSummaryCollection IDealService.ListSelectedDeals() {
			return _invoker.SafeInvoke(() => _context.InternalDetectionEngine.ListSelectedDeals(),
																			DealSummaryCollection.Empty);
		}

		IDealSummaryCollection IDealService.ListUpdatedDeals() {
			return _invoker.SafeInvoke(() => _context.InternalDetectionEngine.ListUpdatedDeals(),
																			DealSummaryCollection.Empty);
		}

		bool IDealService.MarkDealAsIntegrated(int dealId, bool integrated) {
			return _invoker.SafeInvoke(() => {
				// The reset runs inside the lambda and before the engine call, so counters are
				// cleared even if the engine call then throws.
				ResetCounters();
				return _context.InternalDetectionEngine.MarkDealAsIntegrated(dealId, integrated);
			}, false);
		}

		bool IDealService.MarkDealAsSelected(int dealId, bool selected) {
			return _invoker.SafeInvoke(() => {
				ResetCounters();
				return _context.InternalDetectionEngine.MarkDealAsSelected(dealId, selected);
			}, false);
		}

		bool IDealService.MarkDealAsDeleted(int dealId, bool deleted) {
			return _invoker.SafeInvoke(() => {
				ResetCounters();
				return _context.InternalDetectionEngine.MarkDealAsDeleted(dealId, deleted);
			}, false);
		}

		IDealSummaryCollection IDealService.ListDeletedDeals() {
			return _invoker.SafeInvoke(() => _context.InternalDetectionEngine.ListDeletedDeals(),
																			DealSummaryCollection.Empty);
		}
	}
}
