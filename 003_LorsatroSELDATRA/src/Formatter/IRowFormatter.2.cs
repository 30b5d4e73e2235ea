/*
 * Contract for appending one work item as a row, with fields separated by fieldSep.
 */
namespace Lorsatro.SELDATRA.Formatter
{
	using System.Text;
	using Lorsatro.SELDATRA.Api; using Lorsatro.SELDATRA.Api.Detection.Domain;
	
	public interface IRowFormatter
	{
		void FormatRow(StringBuilder stringBuilder, IWorkItem workItem, string fieldSep);
	}
}
