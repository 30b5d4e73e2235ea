using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    /// <summary>
    /// Publication notice of a deal. Code and Designation are obsolete and always empty.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("5d8b2e14-7c3a-4f69-b0e2-1a9c6f4d8e37")]
    public class Notice : INotice
    {
        internal Notice() { }

        public string Origin { get; internal set; }
        public string OriginReference { get; internal set; }
        public string Code => string.Empty;
        public string Designation => string.Empty;
    }
}
