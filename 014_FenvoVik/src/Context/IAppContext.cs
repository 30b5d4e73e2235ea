using System.Collections.Generic;

namespace FenvoVik.Context
{
    /// <summary>
    /// The application being updated: the updater itself (UpdaterContext) or the client (ClientAppContext).
    /// </summary>
    public interface IAppContext
    {
        string AppDirectory { get; }
        string AppEvent { get; }
        string AppId { get; }
        string AppMainLib { get; }
        Dictionary<string, string> CustomProperties { get; }
        string PostExec { get; }
        string PreExec { get; }
        string Token { get; set; }
    }
}
