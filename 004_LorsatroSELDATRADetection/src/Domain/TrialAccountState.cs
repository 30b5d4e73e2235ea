/*
 * Holds a trial account's dates and its imported-deal count and limit; the setters are internal,
 * so only this assembly fills them.
 */
using Lorsatro.SELDATRA.API.Detection;
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("27F851F0-8526-4eb1-B546-4C2D6E206DBB")]
    [ComVisible(true)]
    public class TrialAccountState : ITrialAccountState
    {
        internal TrialAccountState() { }

        /// <summary>
        /// Returns all four stored values to DateTime.MinValue and zero.
        /// </summary>
        public void Reset()
        {
            this.StartDate = DateTime.MinValue;
            this.EndDate = DateTime.MinValue;
            this.ImportedDeals = 0;
            this.ImportedDealsLimit = 0;
        }

        #region ITrialAccountState Members

        public DateTime EndDate { get; internal set; }

        public int ImportedDeals { get; internal set; }

        public int ImportedDealsLimit { get; internal set; }

        public int RemainingDays
        {
            // Recomputed on every read from the current local time; the cast truncates toward
            // zero, so 2.9 days left gives 2, and the value turns negative once EndDate has
            // passed.
            get { return (int)(EndDate - DateTime.Now).TotalDays; }
        }

        public DateTime StartDate { get; internal set; }

        #endregion
    }
}
