/*
 * COM-visible enum of work item kinds, Unknown through Comment valued 0 to 5, each dispatch id one
 * above its value.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
   [ComVisible(true)]
   [Guid("1b013b9f-a7a3-4643-81a0-dc36d2aef10b")]
   public enum ComWorkItemType
   {
      [DispId(1)]
      Unknown,

      [DispId(2)]
      Title,

      [DispId(3)]
      Chapter,

      [DispId(4)]
      Price,

      [DispId(5)]
      Amount,

      [DispId(6)]
      Comment,
   }
}
