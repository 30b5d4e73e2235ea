/*
 * A serializable, COM-visible record of a tender's caption, reference and subject, exposed through
 * ITender. Its internal constructor keeps creation inside this assembly.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain {

	[Serializable]
	[Guid("0f98b76e-d3b3-4f84-ba2f-6364c16d6b79")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Tender : ITender {

		internal Tender() {
		}

		public string Caption { get; set; }

		public string Reference { get; set; }

		public string Subject { get; set; }
	}
}
