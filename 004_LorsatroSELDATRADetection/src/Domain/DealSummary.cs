/*
 * Holds one deal's summary as COM-visible properties that only this assembly can set. It answers
 * document-availability questions from the AvailableDCEDocuments flag value.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.Services;

namespace Lorsatro.SELDATRA.Detection.Domain
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("5fe0eb08-26da-46df-b9a8-f76c787ce1dd")]
	public class DealSummary : IDealSummary
	{
		#region Constructors/destructor

		internal DealSummary()
		{
		}

		#endregion
		#region Public properties

		public DCEFileType AvailableDCEDocuments { get; internal set; }
		public string Caption { get; internal set; }
		public string ContractorName { get; internal set; }
		public DIEStatus DIEStatus { get; internal set; }
		public DateTime DeadLine { get; internal set; }
		public DealStatus DealStatus { get; internal set; }
		public string Departements { get; internal set; }
		/// <summary>
		/// True when any document flag is set, i.e. the value is not zero.
		/// </summary>
		public bool HasDCEDocuments => AvailableDCEDocuments != 0;
		public int Id { get; internal set; }
		public bool IsDCELinkAvailable { get; internal set; }
		public string ProcedureType { get; internal set; }
		public string Reference { get; internal set; }
		public string Subject { get; internal set; }
		public string Title { get; internal set; }
		public IDealUpdateState UpdateState { get; internal set; }

		#endregion
		#region Public methods

		public bool IsDCEDocumentAvailable(DCEFileType docType)
		{
			// Requires every bit of docType to be present. With available 3 and docType 1, 3 & 1 =
			// 1 gives true; with docType 5, 3 & 5 = 1 differs from 5, giving false. A docType of 0
			// always yields true.
			return (this.AvailableDCEDocuments & docType) == docType;
		}

		#endregion
	}
}
