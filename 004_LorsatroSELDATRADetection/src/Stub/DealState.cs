namespace Lorsatro.SELDATRA.Detection.Stub
{
    /// <summary>
    /// Per-deal flags that the offline service (StubServiceProxy) stores in DealStateCollection.osl.
    /// </summary>
    public class DealState
    {
        public DealState(int dealId)
        {
            DealId = dealId;
        }

        public int DealId { get; private set; }
        public bool IsSelected { get; set; }
        public bool IsIntegrated { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsRead { get; set; }
        public bool IsDIEDownloaded { get; set; }
    }
}
