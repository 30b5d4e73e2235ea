/*
 * Carries the outcome of a DIE transfer: the cancel flag plus downloaded and total byte counts.
 */
namespace Lorsatro.SELDATRA.Detection.Services {

	public class DIECompletedProxyEventArgs {
		public bool Cancelled { get; set; }

		public long DownloadedBytes { get; set; }

		public long TotalBytes { get; set; }
	}
}
