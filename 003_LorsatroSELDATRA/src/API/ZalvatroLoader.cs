/*
 * Exposes a COM entry object through which hosts get detection and processing engines, version
 * data, an about box and license unlocking. The static constructor runs once, before the first
 * instance: it starts update management, hooks process exit, and preloads the component libraries
 * into a ComponentManager that seeds Resolver. Each instance then builds its version data and an
 * ExecContext whose license comes from the application config. The engine properties resolve
 * through Resolver with that context on first use and keep the result. Unlock replaces the
 * license, runs the update manager and initializes the detection account.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Xml.XPath;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Integration.IE;
using Lorsatro.SELDATRA.Internal;
using Lorsatro.SELDATRA.UI;
using Lorsatro.SELDATRA.Update;
using Lorsatro.Toolkit.Core;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    ///     SELDATRA ローダー用Internet Explorer COMオブジェクト
    ///     ProgId='SELDATRA.Loader'
    /// </summary>
    /// <seealso cref="ZalvatroLoaderTester" />
    [Guid("4e1073c9-fdc1-4a32-a765-7e878fb8ebf3")]
    [ProgId("SELDATRA.Loader")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ZalvatroLoader
        : ObjectSafety, IZalvatro
    {
        /// <summary>
        /// Assembly names loaded by the static constructor. The three non-UI libraries are loaded
        /// first, and the four after them get the extra true argument.
        /// </summary>
        private const string AlertLib = "Lorsatro.SELDATRA.Alert";

        private const string CommonUILib = "Lorsatro.SELDATRA.UI";

        private const string DetectionLib = "Lorsatro.SELDATRA.Detection";

        private const string DetectionUILib = "Lorsatro.SELDATRA.Detection.UI";
        private const string ProcessingLib = "Lorsatro.SELDATRA.Processing";
        private const string ProcessingUILib = "Lorsatro.SELDATRA.Processing.UI";
        private const string ViewerLib = "Lorsatro.SELDATRA.AXViewer";

        #region Static Fields and Constructors

        /// <summary>
        /// Shared by every instance and by the process-exit handler, which signals it when the
        /// process ends.
        /// </summary>
        private static readonly UpdateManager UpdateManager;

        [SuppressMessage("Microsoft.Usage", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification
                = "Il faut l'éviter car ici les initialiseurs de champs statiques causent des erreurs avec Filemon ")]
        static ZalvatroLoader()
        {
            Log.Default.Info(new string('#', 80));
            Log.Default.Info("Initializing Zalvatro Connect");

            #region Init: Update Management

            // Update failures are logged, not thrown, so the static constructor still goes on to
            // hook process exit and preload libraries.
            try
            {
                UpdateManager = new UpdateManager();
                UpdateManager.NotifyAppStarting();
            }
            catch (Exception e)
            {
                Log.Default.Critical(e);
            }

            AppDomain.CurrentDomain.ProcessExit += OnProcessExit;

            #endregion

            #region Preloading of dynamic libraries

            Chronometer.WatchMethod(
                delegate
                {
                    Log.Default.Debug("Loading dynamic assemblies ...");

                    // Resolver only receives the ComponentManager after all seven libraries are
                    // loaded. Because this runs in the static constructor, it completes before any
                    // instance calls Resolver.Resolve.
                    var cm = new ComponentManager();
                    cm.LoadLibrary(ProcessingLib);
                    cm.LoadLibrary(DetectionLib);
                    cm.LoadLibrary(AlertLib);

                    cm.LoadLibrary(CommonUILib, true);
                    cm.LoadLibrary(ProcessingUILib, true);
                    cm.LoadLibrary(DetectionUILib, true);
                    cm.LoadLibrary(ViewerLib, true);

                    Resolver.Initialize(cm);
                });

            #endregion
        }

        #endregion

        #region Fields

        private ExecContext _context;

        private IDetectionEngine _detectionEngine;

        private IProcessingEngine _processingEngine;

        private ComponentVersion _version;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// An exception here is logged and rethrown, so a COM client's creation call fails instead
        /// of receiving an object without a context.
        /// </summary>
        [SecuritySafeCritical]
        [PermissionSet(SecurityAction.Demand)]
        public ZalvatroLoader()
        {
            Log.Default.Info(new string('-', 80));
            try
            {
                // ComponentVersion.Initialize is given this assembly first. Only then is the
                // instance exposed by Version built.
                ComponentVersion.Initialize(typeof(ZalvatroLoader).Assembly);
                _version = new ComponentVersion();
                // The context gets its license from CommonAppConfig here. A later Unlock call
                // overwrites it with the caller's values.
                _context = InitExecutionContext();
            }
            catch (Exception e)
            {
                Log.Default.Critical(e.ToString());
                throw;
            }
        }

        #endregion

        #region Public Methods

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "Lorsatro.SELDATRA.API.ZalvatroLoader.Initialize():System.Void")]
        public static void Initialize()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registered on ProcessExit by the static constructor, so it fires once when the hosting
        /// process ends.
        /// </summary>
        private static void OnProcessExit(object sender, EventArgs eventArgs)
        {
            Log.Default.Info("Connector process is terminating ...");
            UpdateManager.NotifyAppExiting();
        }

        private ExecContext InitExecutionContext()
        {
            // The context is built around this loader, and the engines resolved later receive the
            // same context.
            var context = new ExecContext(this);
            var appConfig = new CommonAppConfig();
            context.LicenceManager.Setup(appConfig.EditorName, appConfig.SoftwareName, appConfig.LicenseKey);
            return context;
        }

        #endregion

        #region Implementation of IComponentContainer

        /// <see cref="IZalvatro.Detection" />
        public IDetectionEngine Detection
        {
            [SecurityCritical]
            [PermissionSet(SecurityAction.Demand)]
            get
            {
                // On first access the engine is resolved through the preloaded Resolver and stored
                // in the field. If Resolve throws, the field stays null, the error is logged and
                // rethrown, and the next access tries again.
                if ((_detectionEngine == null))
                {
                    try
                    {
                        Chronometer.WatchMethod(
                            delegate { _detectionEngine = Resolver.Resolve<IDetectionEngine>(_context); });
                    }
                    catch (Exception e)
                    {
                        Log.Default.Critical(e.ToString());
                        throw;
                    }
                }
                return _detectionEngine;
            }
        }

        /// <see cref="IZalvatro.Mode" />
        public ExecutionMode Mode
        {
            // Read live from the shared context, so it reflects license changes made by Unlock.
            [SecuritySafeCritical]
            [PermissionSet(SecurityAction.Demand)]
            get { return _context.Mode; }
        }

        /// <see cref="IZalvatro.Processing" />
        public IProcessingEngine Processing
        {
            [SecurityCritical]
            [PermissionSet(SecurityAction.Demand)]
            get
            {
                if ((_processingEngine == null))
                {
                    try
                    {
                        Chronometer.WatchMethod(
                            delegate { _processingEngine = Resolver.Resolve<IProcessingEngine>(_context); });
                    }
                    catch (Exception e)
                    {
                        Log.Default.Critical(e.ToString());
                        throw;
                    }
                }
                return _processingEngine;
            }
        }

        /// <see cref="IZalvatro.Version" />
        public IVersion Version { get { return _version; } }

        /// <see cref="IZalvatro.ShowAbout" />
        [SecurityCritical]
        [PermissionSet(SecurityAction.Demand)]
        public void ShowAbout()
        {
            // Both objects are resolved outside the try, so resolution errors reach the caller.
            // Only a failure while showing the dialog is logged and swallowed.
            var view = Resolver.Resolve<IAboutView>(_context);
            var box = Resolver.Resolve<IAboutDialog>();
            try
            {
                box.Show("A propos", view);
            }
            catch (Exception e)
            {
                Log.Default.Error("ShowAbout(): {0}", e);
            }
        }

        /// <see cref="IZalvatro.Unlock(String, String, String)" />
        [SecurityCritical]
        [PermissionSet(SecurityAction.Demand)]
        public Boolean Unlock(string editorName, string softwareName, string licenseKey)
        {
            // The steps run in this order: license setup, then the update run, then account
            // initialization. The result is whether the context reports ExecutionMode.Full
            // afterwards.
            return Chronometer.WatchMethod(
                delegate
                {
                    // License setup
                    _context.LicenceManager.Setup(editorName, softwareName, licenseKey);

                    // Read raw config

                    var configFileReader = new RawConfigFileReader(ConfigBase.AppConfigFilePath, ConfigBase.UserConfigFilePath);
                    // AccountId comes from the user config file and falls back to "unknown" if
                    // that file cannot be read. Version.Text is this loader's own version.
                    UpdateManager.Execute(licenseKey, configFileReader.AccountId, Version.Text);

                    // The cast requires the context's detection engine to implement
                    // IInternalDetectionEngine; otherwise it throws InvalidCastException.
                    var engine = (IInternalDetectionEngine)_context.DetectionEngine;
                    engine.InitAccount();

                    return _context.Mode == ExecutionMode.Full;
                });
        }
        #endregion
    }
}
