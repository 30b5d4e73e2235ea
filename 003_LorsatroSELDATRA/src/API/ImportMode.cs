using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Indique le mode d'importation utilisé.
	/// </summary>
	[ComVisible(true)]
	[Guid("32d4ef7e-299a-463f-9ac0-8675c565ba38")]
	public enum ImportMode
	{
		/// <summary>
		/// Importe et remplace les éléments qui existent déjà.
		/// </summary>
		[DispId(InteropId.DISPID_ENUM)]
		Allow,

		/// <summary>
		/// Importe sauf les éléments qui existent déjà.
		/// </summary>
		[DispId(InteropId.DISPID_ENUM + 1)]
		Exclude,

		/// <summary>
		/// Change les éléments modifiés (prix unitaires ou quantités) quand ils existent déjà.
		/// </summary>
		[DispId(InteropId.DISPID_ENUM + 2)]
		Change
	}
}
