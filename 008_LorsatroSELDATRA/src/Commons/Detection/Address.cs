/*
 * Serializable, COM-visible postal address record implementing IAddress. WebServiceProxy.LoadDeal
 * fills it field by field for a contractor or a supervisor.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api;

namespace Lorsatro.SELDATRA.Commons.Detection
{
    [Serializable]
    [Guid("DC62EA1D-36F0-4621-B45E-C6C2D48B3DF1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Address : IAddress
    {
        /// <summary>
        /// Every property is an unvalidated auto-property, so any of them may stay null.
        /// </summary>
        public string Cedex { get; set; }
        public string Country { get; set; }
        public string MailAddress { get; set; }
        public string PostalCode { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string Town { get; set; }
    }
}
