/*
 * A serializable, COM-visible holder for a procedure type's code and designation. Its internal
 * constructor leaves creation to this assembly.
 */
using System;
using System.Runtime.InteropServices;
namespace Lorsatro.SELDATRA.Detection.Domain {

	[Serializable]
	[ComVisible(true)]
	[Guid("0c90c77e-a82c-4c23-8cb8-7c39d30171f4")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class ProcedureType : API.Detection.IProcedureType {

		internal ProcedureType() {
		}

		public string Code { get; set; }

		public string Designation { get; set; }
	}
}
