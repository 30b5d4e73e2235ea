namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Holds deal counts by category; every counter has a public setter, so any holder can change
    /// them.
    /// </summary>
    public interface IDealCounters
    {
        int NbDealsWithAvailableDIE { get; set; }

        int NbDeletedDeals { get; set; }

        int NbIntegratedDeals { get; set; }

        int NbNewDeals { get; set; }

        int NbSelectedDeals { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de deals mis à jour
        /// </summary>
        int NbUpdatedDeals { get; set; }
    }
}
