/*
 * Territory kinds seen by COM: Departement is 0, Township 1.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain {
[ComVisible(true), Guid("cf896fed-b283-439d-abc0-6c501faa83b3")]
public enum TerritoryType {
	Departement,
	Township
}
}
