/*
 * COM-visible enum of message severities, valued 0 to 2 with dispatch ids 1 to 3.
 */
using System.Runtime.InteropServices;


namespace Lorsatro.SELDATRA.Api
{
   [ComVisible(true)]
   [Guid("2ace1dae-7694-4121-b9e9-af4fa13b85fa")]
   public enum ComMessageCategory
   {
      [DispId(1)]
      Information,

      [DispId(2)]
      Warning,

      [DispId(3)]
      Error
   }
}
