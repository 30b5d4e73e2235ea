/*
 * A three-state flag visible to COM: No is 0, Yes 1, Unknown 2.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain {
[ComVisible(true), Guid("5ee42138-4219-416a-8dd6-3ff7153e4f2d")]
public enum RestrictionType {
	No,
	Yes,
	Unknown
}
}
