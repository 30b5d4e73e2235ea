namespace Lorsatro.SELDATRA.Updater
{
    /// <summary>
    /// Update check of the alert polling (AlertEngine). Updates are found and applied by the
    /// FenvoVik updater program, which the loader starts on Unlock (003 Update/UpdateManager); the
    /// running program has no update feed of its own, so it never reports an update here.
    /// </summary>
    public class ZalvatroUpdater
    {
        public string LastErrorMessage { get; private set; }

        public bool IsUpdateAvailable()
        {
            return false;
        }
    }
}
