/*
 * Alert intervals visible to COM, where each value is the interval in minutes and its Description
 * attribute holds French display text; Min1440 is once a day.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Lorsatro.SELDATRA.Api.Detection.Services {
[Guid("9eb68a87-310f-46e6-bb4f-af4c6a0fc40f")]
[ComVisible(true)]
public enum AlertFrequency {
	[Description("Toutes les 30 minutes")]
	Min30 = 30,
	[Description("Toutes les heures")]
	Min60 = 60,
	[Description("Toutes les 2 heures")]
	Min120 = 120,
	[Description("Toutes les 4 heures")]
	Min240 = 240,
	[Description("Une fois par jour")]
	Min1440 = 1440
}
}
