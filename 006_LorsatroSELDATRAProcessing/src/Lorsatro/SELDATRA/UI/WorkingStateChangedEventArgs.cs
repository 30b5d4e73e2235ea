using System;

namespace Lorsatro.SELDATRA.UI
{
    /// <summary>
    /// Tells that a presenter starts (true) or ends (false) a long-running work.
    /// </summary>
    public class WorkingStateChangedEventArgs : EventArgs
    {
        public WorkingStateChangedEventArgs(bool isWorking)
        {
            IsWorking = isWorking;
        }

        public bool IsWorking { get; private set; }
    }
}
