using Lorsatro.SELDATRA.API.Detection.UI;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// What the deal dialogs let the user do.
    /// </summary>
    public class DealUIOptions : IDealUIOptions
    {
        public bool CanSelectDeal { get; set; }

        public bool CanImportDeal { get; set; }

        public bool CanDeleteDeal { get; set; }

        public bool CanMarkUpdatedDealAsRead { get; set; }
    }
}
