/*
 * Ordered, COM-visible list of IDeal items whose FullCount reports how many items it currently
 * holds.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;

namespace Lorsatro.SELDATRA.Commons.Detection
{
    [Serializable]
    [Guid("8A50445A-2C8D-4DCE-B926-8BB2FE954E21")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class DealCollection : Collection<IDeal>, IDealCollection
    {
        /// <summary>
        /// Mirrors Count exactly; with three deals added it returns 3.
        /// </summary>
        public int FullCount
        {
            get { return Count; }
        }
    }
}
