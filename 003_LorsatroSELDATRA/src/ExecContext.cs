using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Detection.Services;
using Lorsatro.SELDATRA.Internal;

namespace Lorsatro.SELDATRA
{
    /// <summary>
    /// Holds the licence manager. The execution mode is derived from it on every read.
    /// </summary>
    public class ExecContext
    {
        #region Ctor
        public ExecContext()
        {
            LicenceManager = new LicensingManager();
        }

        /// <summary>
        /// The context of a loader; it becomes the current one.
        /// </summary>
        public ExecContext(IZalvatro loader)
            : this()
        {
            _loader = loader;
            Current = this;
        }

        #endregion //Ctor

        #region Properties

        /// <summary>
        /// Falls back to Trial whenever the licence is not valid.
        /// </summary>
        public ExecutionMode ExecutionMode
        {
            get
            {
                if (LicenceManager.IsValid)
                    return ExecutionMode.Full;

                return ExecutionMode.Trial;
            }
        }

        public LicensingManager LicenceManager { get; private set; }

        public ExecutionMode Mode
        {
            get { return ExecutionMode; }
        }

        /// <summary>
        /// The context of the last loader created.
        /// </summary>
        public static ExecContext Current { get; private set; }

        /// <summary>
        /// The detection engine: the one being created (see SetEngine), else the loader's.
        /// </summary>
        public IDetectionEngine DetectionEngine
        {
            get { return (_detectionEngine as IDetectionEngine) ?? (_loader == null ? null : _loader.Detection); }
        }

        internal IInternalDetectionEngine InternalDetectionEngine
        {
            get { return DetectionEngine as IInternalDetectionEngine; }
        }

        internal ErrorManager DetectionErrorManager
        {
            get { return DetectionEngine == null ? null : ((EngineBase)DetectionEngine).ErrorManager; }
        }

        internal UIConfig UIConfig
        {
            get { return _uiConfig ?? (_uiConfig = new UIConfig()); }
        }

        private readonly IZalvatro _loader;
        private EngineBase _detectionEngine;
        private UIConfig _uiConfig;

        /// <summary>
        /// Called by each engine as it is created; the detection engine is kept.
        /// </summary>
        internal void SetEngine(EngineBase engine)
        {
            if (engine is IDetectionEngine)
                _detectionEngine = engine;
        }

        #endregion //Properties
    }
}
