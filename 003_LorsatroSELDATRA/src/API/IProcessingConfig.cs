/*
 * Pairs the read-only application settings with the editable user settings for processing.
 */
namespace Lorsatro.SELDATRA.Api
{
    public interface IProcessingConfig
    {
        IProcessingAppConfig AppConfig { get; }
        IProcessingUserConfig UserConfig { get; }
    }
}
