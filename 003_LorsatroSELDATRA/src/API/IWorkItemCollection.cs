using System;
using System.Collections.Generic;
using System.Runtime.InteropServices; 

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente une collection d'éléments du métré (chapitres, paragraphes, prix).
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("1b10fd5f-83c8-44f3-ae09-b25e870f6e2d")]
	public interface IWorkItemCollection : ICollection<IWorkItem>
	{
		/// <summary>
		/// Obtient l'élément à l'index spécifié.
		/// </summary>
		/// <param name="index">Index.</param>
		/// <returns>L'élément à l'index spécifié.</returns>
		[DispId(InteropId.DISPID_PROPERTY)]
		new IWorkItem this[int index] { get; }

		/// <summary>
		/// Obtient le nombre d'éléments contenus dans cette collection.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
		new int Count { get; }
	}
}
