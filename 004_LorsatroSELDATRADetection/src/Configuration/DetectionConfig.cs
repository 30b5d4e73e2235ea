#region Using


#endregion

namespace Lorsatro.SELDATRA.Detection.Configuration
{
    /// <summary>
    /// Provides the application and user configurations of the Detection module.
    /// </summary>
    internal class DetectionConfig : Lorsatro.SELDATRA.Internal.IDetectionConfig
    {
        /// <summary>
        /// Gets or sets the general config.
        /// </summary>
        /// <value>The general config.</value>
        public DetectionAppConfig AppConfig { get; private set; }
        /// <summary>
        /// Gets or sets the user config.
        /// </summary>
        /// <value>The user config.</value>
        public DetectionUserConfig UserConfig { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectionConfig" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public DetectionConfig( ExecContext context )
        {
            // Only the application config depends on the context. Both objects are created once
            // here, and private setters keep them fixed for this instance's lifetime.
            this.AppConfig = new DetectionAppConfig( context );
            this.UserConfig = new DetectionUserConfig();
        }

        #region Internal Interfaces Implementation

        /// <summary>
        /// The explicit implementations return the same instances typed as API interfaces, so API
        /// callers and internal code share one configuration.
        /// </summary>
        API.Detection.IDetectionAppConfig Lorsatro.SELDATRA.Internal.IDetectionConfig.AppConfig
        {
            get { return this.AppConfig; }
        }
        API.Detection.IDetectionUserConfig Lorsatro.SELDATRA.Internal.IDetectionConfig.UserConfig
        {
            get { return this.UserConfig; }
        }

        #endregion
    }
}
