namespace Lorsatro.SELDATRA.Internal
{
    /// <summary>
    /// Argumenty události svých potomků
    /// </summary>
	public class DIECompletedWrapperEventArgs
    {
        /// <summary>
        /// Gets or sets velikost staženého souboru v bytech
        /// </summary>
		public long DownloadedBytes { get; set; }

        /// <summary>
        /// Gets or sets velikost stahovaného souboru v bytech
        /// </summary>
		public long TotalBytes { get; set; }

        /// <summary>
        /// Gets or sets hodnota, zda došlo ke zrušení operace
        /// </summary>
		public bool Cancelled { get; set; }
	}
}
