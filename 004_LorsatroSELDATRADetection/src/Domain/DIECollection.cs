/*
 * Holds IDIE items in an ordered, indexable list exposed to COM through IDIECollection. The base
 * Collection supplies adding, removing and indexing, and only this assembly can create instances.
 */
#region Using directives

using System;
using System.Collections.ObjectModel;

using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Internal;

#endregion

namespace Lorsatro.SELDATRA.Detection.Domain
{
	/// <summary>
	/// <para>Represents a collection of DIE file.</para>
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("70a5087e-94ee-4d08-b869-c861339d58df")]
	public class DIECollection : Collection<IDIE>, IDIECollection
	{
		internal DIECollection() { }
	}
}
