/*
 * Pairs the read-only application settings with the editable user settings for detection.
 */
namespace Lorsatro.SELDATRA.Api
{
    public interface IDetectionConfig
    {
        IDetectionAppConfig AppConfig { get; }
        IDetectionUserConfig UserConfig { get; }
    }
}
