/*
 * Pairs application and user processing settings, with no COM attributes.
 */
namespace Lorsatro.SELDATRA.API.Processing
{
    public interface IProcessingConfig
    {
        IProcessingAppConfig AppConfig { get; }

        IProcessingUserConfig UserConfig { get; }
    }
}
