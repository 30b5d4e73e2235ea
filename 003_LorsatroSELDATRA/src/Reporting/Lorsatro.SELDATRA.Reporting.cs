using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Reporting
{
	/// <summary>Lists the different level of messages.</summary>
	[ComVisible(true)]
	[Guid("888797da-d235-4a87-b626-66536198b016")]
	public enum ReportSeverity
	{
		/// <summary>Level 1: information.</summary>
		[DispId(1)]
		Info = 0,
		/// <summary>Level 2: warning.</summary>
		[DispId(2)]
		Warning = 1,
		/// <summary>Level 3: Major error.</summary>
		[DispId(3)]
		Error = 2,
		[DispId(4)]
		Debug = 3
	}
}
