using System.Threading;
using FenvoVik;

namespace Lorsatro.Diagnostics
{
    /// <summary>
    /// Counts the running instances of an application across processes through one named event: each instance
    /// holds it open while it runs, so the event exists as long as one instance runs. On exit an instance signals
    /// it (waking the updater that waits on it) and lets it go. The updater gets its name as the app event.
    /// </summary>
    public class InterProcessSynchronizer
    {
        private EventWaitHandle _event;

        public InterProcessSynchronizer(string appId)
        {
            SyncEventName = UpdaterUtils.GetRunningMutexName(appId);
        }

        public string SyncEventName { get; private set; }

        public void IncrementUsage()
        {
            if (_event == null) _event = new EventWaitHandle(false, EventResetMode.AutoReset, SyncEventName);
        }

        public void DecrementUsage()
        {
            if (_event == null) return;
            _event.Set();
            _event.Close();
            _event = null;
        }
    }
}
