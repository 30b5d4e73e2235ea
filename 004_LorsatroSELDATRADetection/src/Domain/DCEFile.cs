using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    /// <summary>
    /// A DCE document published for a deal. Name and FileType are no longer given by the service.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("2c1d3b7e-5a4f-4e8b-8d6c-7f0a9b3e4d21")]
    public class DCEFile : IDCEFile
    {
        internal DCEFile(DateTime publishedOn, DCEFileType type)
        {
            PublishedOn = publishedOn;
            Type = type;
        }

        public string Name => string.Empty;
        public string FileType => string.Empty;
        public DateTime PublishedOn { get; private set; }
        public DCEFileType Type { get; private set; }
    }
}
