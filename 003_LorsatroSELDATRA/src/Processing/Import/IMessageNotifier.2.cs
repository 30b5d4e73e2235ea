/*
 * Contract for reporting a message together with its Severity level.
 */
namespace Lorsatro.SELDATRA.Processing.Import
{
	public interface IMessageNotifier
	{
		void Notify(Severity severity, string message);
	}
}
