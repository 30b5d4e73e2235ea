/*
 * A COM-visible, serializable postal address made of seven plain string auto-properties with no
 * validation; each is null until set.
 */
namespace Lorsatro.SELDATRA.Detection.Domain
{
    using System;
    using System.Runtime.InteropServices;
    using API.Processing;

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("dc62ea1d-36f0-4621-b45e-c6c2d48b3df1")]
    [Serializable]
    public class Address : IAddress
    {
        /// <summary>
        /// Internal, so code outside this assembly gets instances only through other members or a
        /// serializer allowed to use non-public constructors.
        /// </summary>
        internal Address()
        {
        }

        public string Cedex { get; set; }

        public string Country { get; set; }

        public string MailAddress { get; set; }

        public string PostalCode { get; set; }

        public string Street1 { get; set; }

        public string Street2 { get; set; }

        public string Town { get; set; }
    }
}
