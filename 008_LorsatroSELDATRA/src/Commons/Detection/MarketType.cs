/*
 * Holds a market type as a code and designation pair, exposed through IMarketType and to COM under
 * a fixed GUID.
 */
namespace Lorsatro.SELDATRA.Commons.Detection
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	
    using Lorsatro.SELDATRA.Api.Detection.Domain;
	
	/// <summary>
	/// Market Type
	/// </summary>
	[Serializable()]
	[ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
	[Guid("f04494e4-fd2e-4778-bfe2-aa15a66cf17c")]
    public class MarketType : IMarketType
    {
        #region Properties

        /// <summary>
        /// Auto-property with no checks, so it may be null or empty.
        /// </summary>
        public string Code { get; set; }
        public string Designation { get; set; }

        #endregion
    }
}
