/*
 * Groups the two detection settings objects: the application settings are built from the given
 * execution context and the user settings are built with no input.
 */
namespace Lorsatro.SELDATRA.Detection.Configuration
{
    using Api;

    public class DetectionConfig : IDetectionConfig
    {
        public DetectionConfig(ExecContext context)
        {
            AppConfig = new DetectionAppConfig(context);
            UserConfig = new DetectionUserConfig();
        }

        public DetectionAppConfig AppConfig { get; private set; }

        public DetectionUserConfig UserConfig { get; private set; }

        /// <summary>
        /// The explicit interface implementations return the same instances as the concrete
        /// properties, typed as their interfaces.
        /// </summary>
        IDetectionAppConfig IDetectionConfig.AppConfig
        {
            get { return AppConfig; }
        }

        IDetectionUserConfig IDetectionConfig.UserConfig
        {
            get { return UserConfig; }
        }
    }
}
