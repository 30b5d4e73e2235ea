#region USING_DIRECTIVES

using System.Collections.ObjectModel;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Detection.Domain;

#endregion


namespace Lorsatro.SELDATRA.Detection.Stub
{
    /// <summary>
    /// Defines a collection of <see cref="DealState"/>.
    /// </summary>
    internal class DealStateCollection : Collection<DealState>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DealStateCollection"/> class.
        /// </summary>
        public DealStateCollection()
        {
        }
    }
}
