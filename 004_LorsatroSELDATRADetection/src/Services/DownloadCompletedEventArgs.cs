/*
 * Reports a finished download's project path and status to COM clients. The internal constructor
 * limits creation to this assembly.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Services
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("59c4593b-426b-4fc4-a051-ff46052be241")]
    public class DownloadCompletedEventArgs : IDownloadCompletedEventArgs
    {
        internal DownloadCompletedEventArgs()
        {
        }

        public string ProjectPath { get; set; }

        public ExecResult Status { get; set; }
    }
}
