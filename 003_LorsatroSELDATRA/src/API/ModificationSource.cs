using System;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Source de la modification d'un élément du métré.
	/// </summary>
	[Flags]
	public enum ModificationSource
	{
		/// <summary>
		/// Il s'agit d'une modification induite indirectement par une règle métré.
		/// </summary>
		Rule = 0,

		/// <summary>
		/// Il s'agit d'une modification manuelle effectuée directement par l'utilisateur.
		/// </summary>
		Manual = 1
	}

}
