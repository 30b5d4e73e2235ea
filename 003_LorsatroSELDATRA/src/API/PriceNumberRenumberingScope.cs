using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Indique le périmètre de renumérotation des prix de l'élément cible.
	/// </summary>
	[ComVisible(true)]
	[Guid("2bf6f6b2-3859-4c02-bcfe-9aeb0aa837bb")]
	public enum PriceNumberRenumberingScope
	{
		/// <summary>
		/// Renumérotation des prix à l'échelle du métré.
		/// </summary>
		[DispId(InteropId.DISPID_ENUM)]
		Global,

		/// <summary>
		/// Renumérotation des prix à l'échelle du chapitre contenant l'élément cible.
		/// </summary>
		[DispId(InteropId.DISPID_ENUM + 1)]
		WithinChapter
	}
}
