/*
 * Holds a company's details for COM clients. The internal constructor and setters mean only code
 * with access to this assembly's internals can create or fill an instance, while callers read the
 * values through ICompany.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    /// <summary>
    /// Contractor or supervisor of a deal.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("9e3a1f62-4b7d-4c5e-a1f8-6d2b0c7e5a93")]
    public class Company : ICompany
    {
        internal Company() { }

        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public string RegistrationNumber { get; internal set; }
        public string ShortName { get; internal set; }
        public IAddress Address { get; internal set; }
        public string WebSite { get; internal set; }
    }
}
