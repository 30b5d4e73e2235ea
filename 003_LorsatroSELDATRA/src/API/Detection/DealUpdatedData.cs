using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Provides the list of non manual correction that occured during the file update step.
    /// </summary>
    [Guid("7b8d980f-7894-462e-b7f5-93de6c058d4e"), ComVisible(true)]
    [Flags]
    public enum DealUpdatedData
    {
        /// <summary>
        /// These are powers of two so they combine: 0x1 | 0x4 = 5 means a new notice and an updated
        /// DIE.
        /// </summary>
        [DispId(1)]
        NewCorrectionNotice = 0x1,

        [DispId(2)]
        DIEPublished = 0x2,

        [DispId(3)]
        DIEUpdated = 0x4
    }
}
