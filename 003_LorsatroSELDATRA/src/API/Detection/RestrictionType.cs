/*
 * A COM-visible tri-state with explicit values No 0, Yes 1 and Unknown 2, so the default is No.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection {
  [Guid("5ee42138-4219-416a-8dd6-3ff7153e4f2d")]
  [ComVisible(true)]
  public enum RestrictionType {
    [DispId(1)]
    No = 0,
    [DispId(2)]
    Yes = 1,
    [DispId(3)]
    Unknown = 2
  }
}
