/*
 * COM-visible, serializable code and designation pair. Its internal constructor means only this
 * assembly creates instances, though its properties stay publicly writable.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
	[Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("f04494e4-fd2e-4778-bfe2-aa15a66cf17c")]
	public class MarketType : IMarketType
	{
		#region Constructors/destructor

		internal MarketType()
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

		#endregion
	}
}
