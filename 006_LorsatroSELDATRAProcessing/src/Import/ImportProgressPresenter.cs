/*
 * Drives the import step that formats the bill of quantity and then opens a toolbox for editing
 * it. DoStart formats the project root in place, then Edit clones that root and hands the clone to
 * a BillOfQuantityEditor shown in a toolbox view. Edits therefore stay off the project until
 * DoApplyChanges installs the clone as the new root. _editedRoot and _toolBoxPresenter carry state
 * from Edit to DoApplyChanges, and cancelling asks the view for confirmation and aborts by
 * throwing.
 */
namespace Lorsatro.SELDATRA.Processing.Import
{
    using System;

    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Formatter;
    using Lorsatro.SELDATRA.Processing.Properties;
    using Lorsatro.SELDATRA.Reporting;
    using Lorsatro.SELDATRA.UI;

    /// <summary>
    /// Présentateur de la mise en forme et de l'édition du BPU/DQE
    /// </summary>
    public class ImportProgressPresenter : ImportPresenterBase
    {
        #region Fields

        private Toolbox.ToolBoxPresenter _toolBoxPresenter;

        private ComRootItem _editedRoot;

        #endregion

        #region Constructors

        /// <summary>
        /// Crée un nouvelle instance
        /// </summary>
        /// <param name="context">Contexte d'exécution</param>
        public ImportProgressPresenter(ImportContext context)
            : base(context)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Vue du composant
        /// </summary>
        protected IImportProgressView View
        {
            get { return base.View as IImportProgressView; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Edite BPU/DQE
        /// </summary>
        public void Edit()
        {
            _editedRoot = Context.Project.BillOfQuantity.Root.Clone(null) as ComRootItem;

            Toolbox.BillOfQuantityEditor editor = new Toolbox.BillOfQuantityEditor(_editedRoot, Context.Config, Context.Report);
            _toolBoxPresenter = new Toolbox.ToolBoxPresenter(editor);
            IToolBoxView tboxView = Context.Resolve<IToolBoxView>(_toolBoxPresenter);
            View.ShowToolBox(tboxView);
        }

        /// <summary>
        /// Test si le présentateur peut afficher son titre
        /// </summary>
        public override bool CanShowTitle
        {
            get { return true; }
        }       

        public override bool HasOptions { get { return false; } }
        
        /// <summary>
        /// Exécute l'action
        /// </summary>
        protected override void DoApplyChanges()
        {
            if (_editedRoot != null)
            {
                // Toolbox changes are applied before the clone becomes the project root. Clearing
                // _editedRoot afterwards makes a second apply skip this block.
                _toolBoxPresenter.ApplyChanges();
                Context.Project.BillOfQuantity.Root = _editedRoot;
            }

            _editedRoot = null;
        }

        /// <summary>
        /// Annule l'action
        /// </summary>
        protected override void DoCancelChanges()
        {
            // Throwing is how a refusal stops the cancel; returning normally lets it proceed.
            if (!View.ConfirmPrevious())
                throw new Exception("L'action a été annulée par l'utilisateur");
        }

        /// <summary>
        /// Démarre le présentateur
        /// </summary>
        protected override void DoStart()
        {
            base.DoStart();

            // The edit command stays disabled if formatting or Edit throws, because it is
            // re-enabled only at the end of the try block.
            View.EnableEditCommand(false);

            try
            {
                StartLongRunningProcess();
                View.IsWorking = true;

                FormatBillOfQuantity();

                Edit();
                View.EnableEditCommand(true);
            }
            finally
            {
                // Runs on success and on failure, so the view is not left in the working state
                // after an exception.
                View.IsWorking = false;
                StopLongRunningProcess();
            }
        }

        #endregion

        private void FormatBillOfQuantity()
        {
            BillOfQuantityFormater formater = new BillOfQuantityFormater(Context.Config, Context.Report);
            formater.Format(Context.Project.BillOfQuantity.Root);
        }
    }
}
