/*
 * Serializable, COM-visible message with a title and content; WebServiceProxy.ListZalvatroMessages
 * fills only Content and leaves Title null.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;

namespace Lorsatro.SELDATRA.Commons.Detection
{
    [Serializable]
    [Guid("C0FB1B65-A538-4836-9FFC-12345BFF1478")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ZalvatroMessage : IZalvatroMessage
    {
        public string Content { get; set; }
        public string Title { get; set; }
    }
}
