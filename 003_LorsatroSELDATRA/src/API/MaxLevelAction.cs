using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Indique l'action à appliquer pour ramener les niveaux au niveau demandé.
	/// </summary>
	[Guid("f546a540-b4c4-4f00-886b-819469d55a15")]
	[ComVisible(true)]
	public enum MaxLevelAction
	{
		/// <summary>
		/// Déplace tout vers le sommet du métré.
		/// </summary>
		[DispId(InteropId.DISPID_ENUM)]
		Top,

		/// <summary>
		/// Déplace tout vers la base du métré.
		/// </summary>
		[DispId(InteropId.DISPID_ENUM + 1)]
		Bottom
	}

}
