/*
 * Serializable COM-visible territory record with a code, a designation and a TerritoryType. Only
 * this assembly can construct it, but any caller can change its properties.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
	[Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("72ba4893-682c-4367-9acc-309eecef5881")]
	public class Territory : ITerritory
	{
		#region Constructors/destructor

		internal Territory()
		{
		}

		#endregion
		#region Public properties

		public string Code
		{
			get;
			set;
		}

		public string Designation
		{
			get;
			set;
		}

		public TerritoryType Type
		{
			get;
			set;
		}

		#endregion
	}
}
