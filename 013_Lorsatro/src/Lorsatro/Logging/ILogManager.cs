/*
 * Interface that returns an ILogger for a given logger name.
 */
namespace Lorsatro.Logging
{
    public interface ILogManager : IFluentSyntax
    {
        ILogger GetLogger(string name);
    }
}
