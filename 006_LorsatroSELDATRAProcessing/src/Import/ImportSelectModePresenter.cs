/*
 * Drives the import step where the user picks how deals are selected, keeping the chosen mode in
 * the shared import context that later steps read. Continue depends only on that stored mode.
 * Starting the step offers modes according to the detection engine's account type and status.
 */
namespace Lorsatro.SELDATRA.Processing.Import
{
    #region Using Directives

    #endregion

    public class ImportSelectModePresenter : ImportPresenterBase
    {
        #region Constructors

        public ImportSelectModePresenter(ImportContext context)
            : base(context)
        {
        }

        #endregion

        #region Properties

        public override bool CanContinue
        {
            // Any stored mode other than None allows Continue.
            get { return Context.ImportSelectionMode != ImportSelectionMode.None; }
        }

        public override bool CanShowTitle
        {
            get { return false; }
        }

        public override bool HasOptions
        {
            get { return false; }
        }

        #endregion

        #region Public Methods

        public ImportSelectionMode GetSelectionMode()
        {
            return Context.ImportSelectionMode;
        }

        public void SetSelectionMode(ImportSelectionMode mode)
        {
            Context.ImportSelectionMode = mode;

            // Reads the overridden getter and assigns it back through the base property, so
            // Continue follows the new mode; setting None gives false.
            CanContinue = this.CanContinue;
        }

        #endregion

        #region Protected Methods

        protected override void DoApplyChanges()
        {
            View.Wait(true);
            try
            {
                /* Empty on purpose */
            }
            finally
            {
                // The finally clears the wait state even if the body throws.
                View.Wait(false);
            }
        }

        protected override void DoCancelChanges()
        {
            /* Empty on purpose */
        }

        protected override void DoStart()
        {
            base.DoStart();

            // Make sure to block the "Continue" button.
            CanContinue = false;

            // Setup "AvailableDeals" is Premium.
            var account = Context.DetectionEngine.Account;

            bool hasRental = (account.Type == API.Detection.AccountType.Full)
                          || (account.Type == API.Detection.AccountType.Trial);

            bool maySynch = account.Status == API.Detection.AccountStatus.Active;

            var view = (IImportSelectModeView)View;

            // Example: a Trial account whose status isn't Active gets only File enabled, because
            // AvailableDeals and Number need both conditions.
            view.EnableSelectMode(ImportSelectionMode.AvailableDeals, hasRental && maySynch);
            view.EnableSelectMode(ImportSelectionMode.Number, hasRental && maySynch);
            view.EnableSelectMode(ImportSelectionMode.File, true);
        }

        #endregion
    }
}
