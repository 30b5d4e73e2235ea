/*
 * Company record for COM callers, with names, registration number, address, web site and an
 * integer id.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="ICompany"/>.
    /// </summary>
    [Guid("6cee5935-aaa3-442b-962b-59098cfecb8a")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICompany
    {
        [DispId(1)]
        string Name { get; }

        [DispId(2)]
        string ShortName { get; }

        [DispId(3)]
        string RegistrationNumber { get; }

        /// <summary>
        /// Returns an IAddress, so a caller reads fields as Address.Town and so on.
        /// </summary>
        [DispId(4)]
        IAddress Address { get; }

        [DispId(5)]
        string WebSite { get; }

        [DispId(6)]
        int Id { get; }
    }
}
