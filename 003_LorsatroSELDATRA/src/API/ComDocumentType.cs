/*
 * COM-visible enum of document types, valued 0 to 3, each with a dispatch id one higher.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
   [ComVisible(true)]
   [Guid("54FA4BF0-A37F-48DE-95A9-844E4D7306C7")]
   public enum ComDocumentType
   {
      [DispId(1)] Unknown,
      [DispId(2)] DET,
      [DispId(3)] BPX,
      [DispId(4)] AE
   }
}
