/*
 * COM-visible, serializable holder for a lot's caption, reference and subject, all freely
 * settable; the internal constructor means only this assembly creates instances.
 */
using System;
using Lorsatro.SELDATRA.API.Processing;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8A454CCF-D5EB-46bb-839D-4A69515C5970")]
    [ComVisible(true)]
    [Serializable]
    public class Lot : ILot
    {
        internal Lot() { }
        
        #region ILot Members

        public string Caption { get; set; }

        public string Reference { get; set; }

        public string Subject { get; set; }

        #endregion
    }
}
