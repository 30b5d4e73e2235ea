namespace Lorsatro.SELDATRA.Internal
{
    using API.Detection;

    /// <summary>
    /// Groups the application-wide and per-user detection settings behind one object.
    /// </summary>
    public interface IDetectionConfig
    {
        /// <summary>
        /// Paramètres de l'application
        /// </summary>
        IDetectionAppConfig AppConfig { get; }

        /// <summary>
        /// Paramètres utilisateur
        /// </summary>
        IDetectionUserConfig UserConfig { get; }
    }
}
