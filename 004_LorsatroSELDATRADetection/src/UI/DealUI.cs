/*
 * Opens the deal dialogs and viewers for COM clients. Each operation first requires an Active
 * account, then resolves its view through Resolver and reports the outcome as an ExecResult or a
 * deal result. Failures are logged and sent to the context's DetectionErrorManager. The options
 * object created here is shared with the deal detail view.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Detection.UI;
using Lorsatro.SELDATRA.Detection.Services;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.UI;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA.Detection.UI {

	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	[Guid("3ee25c84-58b0-4440-82af-0f27b0ad5e4f")]
	public class DealUI : IDealUI {

		private readonly ExecContext _context;
		private readonly DealUIOptions _options;

		private readonly ISafeInvoker _invoker;


		internal DealUI(ExecContext context, ISafeInvoker invoker) {
			
			_context = Enforce.NotNull(context);
			_invoker = Enforce.NotNull(invoker);

			// create a public object for options
			_options = new DealUIOptions();
		}

		/// <summary>
		/// Allows access only for an Active account, which is stricter than DealService's
		/// not-Disabled checks. A refused account gets both a warning box and an error
		/// notification. If SafeInvoke fails, the result is false.
		/// </summary>
		private bool CheckAccountState() {
			return _invoker.SafeInvoke(() => {
				var account = _context.DetectionEngine.Account;
				if (account.Status != AccountStatus.Active) {
					IMessageBox messageBox = Resolver.Resolve<IMessageBox>();
					messageBox.ShowWarning("Vous n'avez pas accès à cette fonctionnalité.");
					_context.DetectionErrorManager.Notify(ErrorCodes.FeatureNotAvailable, "Vous n'avez pas accès à cette fonctionnalité.");
					return false;
				}
				return true;
			}, false);
		}

		/// <summary>
		/// The same instance is later passed to ViewDeal, so settings changed here apply to the
		/// detail view.
		/// </summary>
		IDealUIOptions IDealUI.Options => _options;

		IDIEResult IDealUI.DownloadDIE(int dealId) {
			return new DIEResult(ExecResult.Completed, null);
		}

		IDealResult IDealUI.ListDealsWithAvailableDIE() {
			if (!CheckAccountState())
				return new DealResult(ExecResult.Failed, null);

			try {
				IDealsWithAvailableDIEDialog dialog = Resolver.Resolve<IDealsWithAvailableDIEDialog>();
				dialog.Display(_context);
				// Only the first chosen deal is returned; any others in DealsToIntegrate are
				// dropped from the result.
				if (dialog.DealsToIntegrate.Count > 0)
					return new DealResult(ExecResult.Completed, dialog.DealsToIntegrate[0]);
				// no error, but no deal to integrate
				return new DealResult(ExecResult.Cancelled, null);
			} catch (Exception ex) {
				Log.Default.Error(ex.ToString());
				_context.DetectionErrorManager.Notify(ErrorCodes.InternalError, ex.Message);
				return new DealResult(ExecResult.Failed, null);
			}
		}

		IDealResult IDealUI.ListNewDeals() {
			if (!CheckAccountState())
				return new DealResult(ExecResult.Failed, null);

			try {
				INewDealsDialog dialog = Resolver.Resolve<INewDealsDialog>();
				dialog.Display(_context);
				if (dialog.DealsToIntegrate.Count > 0)
					return new DealResult(ExecResult.Completed, dialog.DealsToIntegrate[0]);
				// no error, but user deliberately cancels integration
				return new DealResult(ExecResult.Cancelled, null);
			} catch (Exception ex) {
				Log.Default.Error(ex.ToString());
				_context.DetectionErrorManager.Notify(ErrorCodes.InternalError, ex.Message);
				return new DealResult(ExecResult.Failed, null);
			}
		}

		IDealResult IDealUI.ListSelectedDeals() {
			if (!CheckAccountState())
				return new DealResult(ExecResult.Failed, null);

			try {
				ISelectedDealsDialog dialog = Resolver.Resolve<ISelectedDealsDialog>();
				dialog.Display(_context);
				if (dialog.DealsToIntegrate.Count > 0)
					return new DealResult(ExecResult.Completed, dialog.DealsToIntegrate[0]);
				// no error, but no deal to integrate
				return new DealResult(ExecResult.Cancelled, null);
			} catch (Exception ex) {
				Log.Default.Error(ex.ToString());
				_context.DetectionErrorManager.Notify(ErrorCodes.InternalError, ex.Message);
				return new DealResult(ExecResult.Failed, null);
			}
		}

		/// <summary>
		/// Returns only an ExecResult, with no deal attached, and reports Completed whatever the
		/// user does in the dialog.
		/// </summary>
		ExecResult IDealUI.ListUpdatedDeals() {
			if (!CheckAccountState())
				return ExecResult.Failed;

			try {
				IUpdatedDealsDialog dialog = Resolver.Resolve<IUpdatedDealsDialog>();
				dialog.Display(_context);
				return ExecResult.Completed;
			} catch (Exception ex) {
				Log.Default.Error(ex.ToString());
				_context.DetectionErrorManager.Notify(ErrorCodes.InternalError, ex.Message);
				return ExecResult.Failed;
			}
		}

		ExecResult IDealUI.ViewDCEDocuments(int dealId, DCEFileType displayFirst) {
			if (!CheckAccountState())
				return ExecResult.Failed;

			try {
				// The viewer is set to its first document before it is wrapped in the dialog, so
				// the popup opens on displayFirst.
				IDCEDocumentViewer docViewer = Resolver.Resolve<IDCEDocumentViewer>(dealId);
				docViewer.ShowDocument(displayFirst);
				IViewDCEDocumentsDialog docViewerPopup = Resolver.Resolve<IViewDCEDocumentsDialog>(docViewer);
				docViewerPopup.Display();
				return ExecResult.Completed;
			} catch (Exception ex) {
				Log.Default.Error(ex.ToString());
				_context.DetectionErrorManager.Notify(ErrorCodes.InternalError, ex.Message);
				return ExecResult.Failed;
			}
		}

		public ExecResult ViewDeal(int dealId) {
			if (!CheckAccountState())
				return ExecResult.Failed;

			try {
				IDealDetailView dealView = Resolver.Resolve<IDealDetailView>();
				// Passes the options object that callers may have changed through IDealUI.Options.
				dealView.Display(dealId, _options);
				return ExecResult.Completed;
			} catch (Exception ex) {
				Log.Default.Error(ex.ToString());
				_context.DetectionErrorManager.Notify(ErrorCodes.InternalError, ex.Message);
				return ExecResult.Failed;
			}
		}
	}
}
