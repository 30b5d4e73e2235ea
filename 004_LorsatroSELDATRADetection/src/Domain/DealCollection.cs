/*
 * A COM-visible, serializable list of deals built on Collection<IDeal>; Create is the public way
 * to get an instance because the constructor is internal.
 */
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("8a50445a-2c8d-4dce-b926-8bb2fe954e21")]
    [System.Serializable]
    public class DealCollection : Collection<IDeal>, IDealCollection
    {
        public static DealCollection Create()
        {
            return new DealCollection();
        }

        internal DealCollection()
            : base()
        {
        }

        /// <summary>
        /// Equals Count, the number of deals currently held.
        /// </summary>
        public int FullCount
        {
            get
            {
                return this.Count;
            }
        }
    }
}
