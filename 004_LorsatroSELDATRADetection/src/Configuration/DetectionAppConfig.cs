/*
 * Builds the detection settings shown in a property grid, taking them from the "Detection" section
 * of the application configuration. The constructor reads that section at once. If the read
 * throws, it logs an error and calls InitPropertiesFromDefaultValues instead of copying the
 * values. Two getters combine stored values with the execution mode. Test mode forces UseStub on,
 * and stub mode forces DisplayTestData off. So each effective value can differ from what was
 * stored or set.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("89a9e018-74dd-460b-96e1-982219c2f124")]
    public class DetectionAppConfig : ConfigBase, IDetectionAppConfig
    {
        private const string MiscCategory = "(divers)";
        private const string ServiceCategory = "Service";
        /// <summary>
        /// Supplies the execution mode that the UseStub getter checks on every read.
        /// </summary>
        private readonly ExecContext _context;
        private bool _displayTestData;
        private bool _useStub;

        public DetectionAppConfig(ExecContext context)
        {
            _context = context;
            // Must run after _context is assigned, because the UseStub and DisplayTestData setters
            // it calls sit beside getters that read _context.
            ReadValuesFromConfigFile();
        }

        private void ReadValuesFromConfigFile()
        {
            DetectionAppConfigSection customSection;
            try
            {
                customSection = GetCustomSection<DetectionAppConfigSection>(AppConfig, "Detection");
            }
            catch
            {
                Log.Default.Error("Erreur de lecture du fichier de configuration Detection => utilise les valeurs par défaut");
                InitPropertiesFromDefaultValues();
                return;
            }

            // UseStub is assigned first, but the order does not matter, because DisplayTestData
            // only consults UseStub when its getter runs.
            UseStub = customSection.UseStub;
            ServiceUrl = customSection.ServiceUrl;
            AllowAccountActivationUI = customSection.AllowAccountActivationUI;
            DisplayTestData = customSection.DisplayTestData;
        }

        [DisplayName("Autoriser la saisie des données de compte")]
        [DefaultValue(true)]
        [Description("Indique si le connecteur peut afficher les fenêtres de saisie d'informations pour l'activation des comptes.")]
        [Category(MiscCategory)]
        public bool AllowAccountActivationUI { get; set; }

        [DisplayName("Données de test")]
        [DefaultValue(false)]
        [Category(MiscCategory)]
        [Description("Indique si les données de test sont affichées.")]
        public bool DisplayTestData
        {
            // The stub check happens on each read, so a stored true is reported as false whenever
            // UseStub is true, including in test mode. The stored value comes back if stub mode is
            // turned off later.
            get { return !UseStub ? _displayTestData : false; }
            set { _displayTestData = value; }
        }

        [Description("URL du service ZALVATRO.")]
        [DefaultValue("")]
        [DisplayName("URL du service")]
        [Category(ServiceCategory)]
        public string ServiceUrl { get; set; }

        [DisplayName("Mode déconnecté (test)")]
        [Category(MiscCategory)]
        [DefaultValue(false)]
        [Description("Indique si on utilise le mode déconnecté (mode de test).")]
        public bool UseStub
        {
            // In ExecutionMode.Test this returns true whatever was set, so setting false has no
            // visible effect in that mode.
            get { return (_context.Mode == ExecutionMode.Test) ? true : _useStub; }
            set { _useStub = value; }
        }
    }
}
