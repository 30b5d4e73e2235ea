namespace Lorsatro.SELDATRA.Processing.Configuration
{
    using API.Processing;

    /// <summary>
    /// The settings of the processing engine: the machine's (SELDATRA.config, Processing section)
    /// and the user's.
    /// </summary>
    public class ProcessingConfig : IProcessingConfig
    {
        public ProcessingConfig()
        {
            AppConfig = new ProcessingAppConfig();
            UserConfig = new ProcessingUserConfig();
        }

        public ProcessingAppConfig AppConfig { get; private set; }

        public ProcessingUserConfig UserConfig { get; private set; }

        IProcessingAppConfig IProcessingConfig.AppConfig
        {
            get { return AppConfig; }
        }

        IProcessingUserConfig IProcessingConfig.UserConfig
        {
            get { return UserConfig; }
        }
    }
}
