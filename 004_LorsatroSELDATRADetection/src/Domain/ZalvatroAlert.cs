/*
 * An alert summary for COM clients: a title, content text and three deal counters. Two shared
 * instances mark an empty result and a retrieval failure.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain {

	[Guid("32da5176-4793-4015-a02a-c59a76b6489f")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class ZalvatroAlert : IZalvatroAlert {

		/// <summary>
		/// An empty title and content with all counters at 0, for when there is nothing to report.
		/// </summary>
		public static readonly IZalvatroAlert Empty = new ZalvatroAlert("", "", 0, 0, 0);
		/// <summary>
		/// All counters are -1, so callers can tell a failed retrieval apart from a real count of
		/// zero.
		/// </summary>
		public static readonly IZalvatroAlert Error = new ZalvatroAlert("Erreur", "Une erreur est survenue durant la récupération de l'alerte", -1, -1, -1);

		public ZalvatroAlert(string title, string content, int nbNewDeals, int nbUpdatedDeals, int nbAvailableDIE) {
			Title = title;
			Content = content;
			NbNewDeals = nbNewDeals;
			NbUpdatedDeals = nbUpdatedDeals;
			NbAvailableDIE = nbAvailableDIE;
		}

		private ZalvatroAlert() { }

		public string Content { get; internal set; }

		/// <summary>
		/// No member shown here assigns HelpUrl.
		/// </summary>
		public string HelpUrl { get; private set; }

		public int NbAvailableDIE { get; internal set; }

		public int NbNewDeals { get; internal set; }

		public int NbUpdatedDeals { get; internal set; }

		public string Title { get; private set; }
	}
}
