/*
 * A COM-exposed list of DCE files that callers can search by document type and read through the
 * IDCEFileCollection interface. Only this assembly can create an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain {

	[Guid("6436a988-c94e-41bc-9034-05cb882c7f19")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class DCEFileCollection : Collection<DCEFile>, IDCEFileCollection {

		internal DCEFileCollection() { }

		/// <summary>
		/// Indicates if the document is available on the server.
		/// </summary>
		public bool IsDocumentAvailable(DCEFileType docType) {
			// Returns true as soon as any entry has the requested type. An empty collection gives
			// false.
			return this.Any<DCEFile>(f => f.Type == docType);
		}

		public int FullCount => Count;

		IDCEFile IDCEFileCollection.this[int index] => this[index];

		IEnumerator<IDCEFile> IEnumerable<IDCEFile>.GetEnumerator() {
			// OfType skips null entries, so enumerating through IDCEFile can yield fewer items
			// than Count or the indexer report.
			return this.OfType<IDCEFile>().GetEnumerator();
		}
	}
}
