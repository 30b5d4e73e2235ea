/*
 * COM-visible enum of task outcomes: Completed is 0, Cancelled is -1 and Failed is -2, whatever
 * their dispatch ids.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
   [ComVisible(true)]
   [Guid("32468969-ea39-49a0-8ccc-28419319b01a")]
   public enum ExecResult
   {
      [DispId(1)]
      Completed,

      [DispId(2)]
      Cancelled = -1,

      [DispId(3)]
      Failed = -2
   }
}
