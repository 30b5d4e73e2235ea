/*
 * COM-visible enum of chapter kinds, valued 0 to 3 in declaration order, with dispatch ids 1 to 4.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
   [ComVisible(true)]
   [Guid("61c8708b-52a6-4494-81f0-c4b16fe2b8e6")]
   public enum ComChapterType
   {
      [DispId(1)]
      Standard,

      [DispId(2)]
      Alternative,

      [DispId(3)]
      Option,

      [DispId(4)]
      Summary
   }
}
