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
        /// The detection engine, resolved on first use when no loader call has created it yet.
        /// </summary>
        public IDetectionEngine DetectionEngine
        {
            get
            {
                if (_detectionEngine == null)
                    Resolver.Resolve<IDetectionEngine>(this);
                return _detectionEngine as IDetectionEngine;
            }
        }

        internal IInternalDetectionEngine InternalDetectionEngine
        {
            get { return DetectionEngine as IInternalDetectionEngine; }
        }

        internal ErrorManager DetectionErrorManager
        {
            get { return DetectionEngine == null ? null : _detectionEngine.ErrorManager; }
        }

        internal UIConfig UIConfig
        {
            get { return _uiConfig ?? (_uiConfig = new UIConfig()); }
        }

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
