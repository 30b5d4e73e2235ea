using System;
using System.Collections.Generic;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.Storage;

namespace Lorsatro.SELDATRA.Processing.Import
{
    /// <summary>
    /// StageManager qui reporduit le comportement
    /// de l'Import depuis le fichier XML
    /// </summary>
    internal class ImportFromFileStageManager : IImportStageManager
    {
        private readonly string _projectPath;
        private ImportContext _context;

        private ImportShellPresenter.IImportStage _currentStage;
        private IList<ImportShellPresenter.IImportStage> _stages;

        public ImportFromFileStageManager(string projectPath)
        {
            _stages = new List<ImportShellPresenter.IImportStage>();
            _projectPath = projectPath;
        }

        /// <summary>
        /// Vérifie si le stage courant a des options ou non.
        /// </summary>
        public bool HasOptions
        {
            // Valid only once Initialize or GoToFirst has set a current stage.
            get { return _currentStage.Presenter.HasOptions; }
        }



        /// <summary>
        /// Obtient le stage courant.
        /// </summary>
        /// <returns>Le stage courant.</returns>
        public ImportShellPresenter.IImportStage GetCurrent()
        {
            return _currentStage;
        }

        /// <summary>
        /// Déplace le curseur sur le premier stage.
        /// </summary>
        public void GoToFirst()
        {
            // Requires Initialize first, since the constructor leaves the list empty.
            _currentStage = _stages[0];
        }

        public void GoToNext()
        {
            int index = _stages.IndexOf(_currentStage);

            // On the last stage the cursor stays where it is.
            if (index < (_stages.Count - 1))
            {
                _currentStage = _stages[index + 1];
            }
        }

        public void GoToPrevious()
        {
            int index = _stages.IndexOf(_currentStage);

            // On the first stage the cursor stays where it is.
            if (index > 0)
            {
                _currentStage = _stages[index - 1];
            }
        }

        public void Initialize(WizardContextBase context)
        {
            // Rebuilt on each call so that repeated initialisation does not pile up stages.
            _stages = new List<ImportShellPresenter.IImportStage>();

            _context = Enforce.Is<ImportContext>(context);

            // Runs before the Project check, so a project loaded here can skip the open stage.
            if (!String.IsNullOrEmpty(_projectPath))
            {
                // Ouvert en standAlone pour mettre éventuellement à jour l'import
                IDocument document = _context.Store.OpenDocument(_projectPath);
                _context.LoadProject(document);
            }

            if(_context.Project == null)
            {
                _stages.Add(new ImportShellPresenter.ImportStage<IImportGetProjectFromDiskView>(new ImportOpenPresenter(_context)));
            }

            // The result stage is always added, so _stages[0] below always exists.
            _stages.Add(new ImportShellPresenter.ImportStage<IImportResultView>(new ImportResultPresenter(_context)));
            if (_context.StandAlone)
            {
                // The terminate stage exists only in standalone mode, and when present it is the
                // last stage.
                _stages.Add(new ImportShellPresenter.ImportStage<IImportTerminateView>(new ImportTerminatePresenter(_context, _context.StandAlone)));
            }
            _currentStage = _stages[0];
        }

        /// <summary>
        /// Contrôle si le stage courant est le premier.
        /// </summary>
        /// <returns>true si le stage courant est le premier, false sinon.</returns>
        public bool IsFirst()
        {
            return (_stages.IndexOf(_currentStage) == 0);
        }

        /// <summary>
        /// Contrôle si le stage courant est le dernier.
        /// </summary>
        /// <returns>true si le stage courant est le dernier, false sinon.</returns>
        public bool IsLast()
        {
            return (_stages.IndexOf(_currentStage) == (_stages.Count - 1));
        }
    }
}
