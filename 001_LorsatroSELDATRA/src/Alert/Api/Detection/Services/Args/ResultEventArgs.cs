using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args;
using Lorsatro.SELDATRA.Alert.Detection.Services;

namespace Lorsatro.SELDATRA.Alert.Api.Detection.Services.Args
{
    /// <summary>
    /// COM clients see only IResultEventArgs; Result holds an ISearchResult,
    /// IZalvatroMessageCollection, bool or Exception depending on Type.
    /// </summary>
    [ComVisible(true)]
    [Guid("caf58e65-2f4f-4ea2-b19d-9861606d002b")]
    [ClassInterface(ClassInterfaceType.None)]
    // ReSharper disable once RedundantExtendsListEntry
    public class ResultEventArgs : EventArgs, IResultEventArgs
    {
        public ResultEventArgs(object result, AlertType alertType)
        {
            Result = result;
            Type = alertType;
        }

        public object Result { get; set; }

        public AlertType Type { get; set; }
    }
}
