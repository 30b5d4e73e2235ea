using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;

namespace Lorsatro.SELDATRA.Api.Detection
{
	/// <summary>
	/// Manages Detection user interface elements.
	/// </summary>
	[Guid("428ca8f9-bb3d-40c5-8c3f-f3c8bf25b5be")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IDetectionUI
	{
		/// <summary>
		/// Affiche la boite de dialogue d'importation des DCE.
		/// </summary>
		[DispId(InteropId.DISPID_METHOD)]
		IDealCollection ShowDealImporter(bool isMultipleImport);

		/// <summary>
		/// Affiche la boite de dialogue des critères de recherche spécifiques de l'utilisateur.
		/// </summary>
		[DispId(InteropId.DISPID_METHOD + 1)]
		void ShowUserSettings();

		/// <summary>
		/// Affiche la boite de dialogue des paramètres proxy.
		/// </summary>
		[DispId(InteropId.DISPID_METHOD + 2)]
		void ShowProxySettings();

		/// <summary>
		/// Affiche la boite de dialogue pour rechercher les nouvelles et mises à jour
		/// </summary>
		[DispId(InteropId.DISPID_METHOD + 3)]
		void ShowNewAndUpdatedDeals();
	}
}
