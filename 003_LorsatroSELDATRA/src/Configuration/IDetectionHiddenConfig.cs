/*
 * Detection settings kept apart from the user settings box, with a Save method declared alongside
 * the flags.
 */
namespace Lorsatro.SELDATRA.Configuration
{
    public interface IDetectionHiddenConfig
    {
        bool TrialAccountAlreadyActivated { get; set; }
        void Save();
        bool AllowUserToChangeDefaultStorage { get; set; }
        bool IsLicenceValid { get; set; }
    }
}
