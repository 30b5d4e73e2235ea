/*
 * Plain, non-flag, COM-visible list of work item kinds, with Unknown as the zero default.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="WorkItemType"/>.
    /// </summary>
    [Guid("1b013b9f-a7a3-4643-81a0-dc36d2aef10b")]
    [ComVisible(true)]
    public enum ComWorkItemType
    {
        /// <summary>
        /// Zero, so an unset value reads as Unknown.
        /// </summary>
        [DispId(1)] Unknown = 0,
        [DispId(2)] Title = 1,
        [DispId(3)] Chapter = 2,
        [DispId(4)] Price = 3,
        [DispId(5)] Amount = 4,
        [DispId(6)] Comment = 5
    }
}
