using NAppUpdate.Framework.Tasks;

namespace Lorsatro.Toolkit.Update
{
    /// <summary>
    /// The toolkit's file update task, registered with the feed reader beside the built-in ones (UpdateProcess);
    /// a feed names it &lt;FileUpdateTaskEx localPath=".." updateTo=".."&gt;.
    /// </summary>
    public class FileUpdateTaskEx : FileUpdateTask
    {
    }
}
