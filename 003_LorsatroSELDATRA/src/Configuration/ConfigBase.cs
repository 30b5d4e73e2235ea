/*
 * Reads application settings from one SELDATRA.config under the common application data folder and
 * caches the opened configuration and its Common section in static fields. The AppConfig and
 * CommonAppSection getters open the file on first use through InitAppConfig. GetCustomSection
 * reads a typed section while it temporarily redirects assembly resolution to the section type's
 * assembly. If opening or reading fails, the error is logged and the calling instance's properties
 * are set from their DefaultValue attributes instead.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Reflection;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA.Configuration
{
    /// <summary>
    /// Settings come from one shared SELDATRA.config. It is cached in static fields shared by all
    /// subclasses and instances.
    /// </summary>
    public abstract class ConfigBase
    {
        #region Constants

        protected const string ConfigFileName = "SELDATRA.config";
        protected const string RelativePath = "Lorsatro\\SELDATRA";
        private const string CommonAppSectionName = "Common";

        #endregion

        #region Static Fields

        /// <summary>
        /// Static, so the file is opened once for all subclasses. It stays null after a failed
        /// open, so the next access retries.
        /// </summary>
        private static System.Configuration.Configuration _appConfig;
        private static CommonAppConfigSection _commonAppSection;
        /// <summary>
        /// Holds the section type only for the duration of one GetCustomSection call, so that
        /// ResolveTypeHandler can read it.
        /// </summary>
        private static Type _sectionType;

        #endregion

        #region Properties

        protected System.Configuration.Configuration AppConfig
        {
            get
            {
                // Opening can set _appConfig and still fail on the Common section. In that case
                // this getter returns the opened configuration, while CommonAppSection stays null
                // and retries on each read.
                if (_appConfig == null)
                {
                    InitAppConfig();
                }

                return _appConfig;
            }
        }

        protected CommonAppConfigSection CommonAppSection
        {
            get
            {
                if (_commonAppSection == null)
                {
                    InitAppConfig();
                }

                return _commonAppSection;
            }
        }

        /// <summary>
        /// E.g. C:\ProgramData\Lorsatro\SELDATRA\SELDATRA.config where CommonApplicationData is
        /// C:\ProgramData.
        /// </summary>
        internal static string AppConfigFilePath
        {
            get
            {
                string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), RelativePath);

                return Path.Combine(appData, ConfigFileName);
            }
        }

        /// <summary>
        /// Per-user counterpart under LocalApplicationData. InitAppConfig reads only
        /// AppConfigFilePath.
        /// </summary>
        internal static string UserConfigFilePath
        {
            get
            {
                string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), RelativePath);

                return Path.Combine(appData, ConfigFileName);
            }
        }

        #endregion

        #region Methods

        protected static T GetCustomSection<T>(System.Configuration.Configuration configuration, string sectionName)
            where T : class
        {
            // While the handler is attached, any failed assembly resolution in this AppDomain is
            // answered with T's assembly. This lets GetSection create a section type whose
            // assembly the configuration system would otherwise not locate.
            AppDomain.CurrentDomain.AssemblyResolve += ResolveTypeHandler;
            try
            {
                _sectionType = typeof (T);

                var section = configuration.GetSection(sectionName) as T;
                // A missing section, or one of another type, raises a plain Exception;
                // InitAppConfig catches it and falls back to default values.
                if (section == null)
                    throw new Exception();
                return section;
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= ResolveTypeHandler;
            }
        }

        protected void InitPropertiesFromDefaultValues()
        {
            // Only public properties of the concrete subclass are visited, and only those carrying
            // a DefaultValueAttribute are assigned its value.
            PropertyInfo[] properties = GetType().GetProperties();

            foreach (PropertyInfo info in properties)
            {
                var result = info.GetCustomAttributes(typeof (DefaultValueAttribute), false);

                if(result.Length != 0)
                {
                    var defaultVal = (DefaultValueAttribute)result[0];

                    info.SetValue(this, defaultVal.Value, null);
                }
            }
        }

        private static Assembly ResolveTypeHandler(object sender, ResolveEventArgs args)
        {
            // Returns the same assembly whatever name was requested.
            return _sectionType.Assembly;
        }

        private void InitAppConfig()
        {
            var exeFileMap = new ExeConfigurationFileMap {ExeConfigFilename = AppConfigFilePath};

            try
            {
                // ConfigurationUserLevel.None opens only the mapped file and applies no per-user
                // configuration.
                _appConfig = ConfigurationManager.OpenMappedExeConfiguration(exeFileMap, ConfigurationUserLevel.None);

                _commonAppSection = GetCustomSection<CommonAppConfigSection>(_appConfig, CommonAppSectionName);
            }
            catch (Exception exception)
            {
                Log.Default.Error(exception.ToString());
                // Defaults are applied to this instance only; other instances of other subclasses
                // do not get them from this call.
                InitPropertiesFromDefaultValues();
            }
        }
        #endregion
    }
}
