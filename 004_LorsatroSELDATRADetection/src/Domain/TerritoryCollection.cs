#region USING_DIRECTIVES

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

#endregion


namespace Lorsatro.SELDATRA.Detection.Domain
{
    /// <summary>
    /// Defines a collection of <see cref="Territory"/>.
    /// </summary>
    [Guid( "c7ca9611-bd87-4b7e-9670-48346db7c563" )]
    [ClassInterface( ClassInterfaceType.None )]
    [ComVisible( true )]
    public class TerritoryCollection: 
        Collection<Territory>,
        ITerritoryCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TerritoryCollection"/> class.
        /// </summary>
        internal TerritoryCollection()
        {
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <param name="separator">The character to separate territory designation.</param>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public string ToString( char separator )
        {
            // Each designation is followed by the separator and a space, so the last two
            // characters are trimmed. Example: "A" and "B" with ';' build "A; B; " and return "A;
            // B".
            string str = string.Empty;
            foreach ( Territory t in this.Items )
                str += t.Designation + separator + " ";

            // An empty collection leaves str empty, and the empty string is returned as is.
            return str.Length >= 2 ? str.Substring( 0, str.Length - 2 ) : str;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// The separator is a comma.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // A null literal cannot convert to char, so this calls the string overload, which
            // replaces null with ", ".
            return this.ToString( null );
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
        IEnumerator<ITerritory> IEnumerable<ITerritory>.GetEnumerator()
        {
            // OfType skips null items and items that are not ITerritory, so COM enumeration can
            // yield fewer items than FullCount.
            return this.OfType<ITerritory>().GetEnumerator();
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public int FullCount
        {
            get { return this.Count; }
        }
        ITerritory ITerritoryCollection.this[int index]
        {
            get { return this[index]; }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <param name="separator">A separator character.</param>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public string ToString( string separator )
        {
            // A null or empty separator falls back to ", ". Example: "A" and "B" give "A, B", and
            // an empty collection gives an empty string.
            if ( string.IsNullOrEmpty( separator ) )
                separator = ", ";

            List<string> territories = new List<string>();

            foreach ( var t in this.Items )
                territories.Add( t.Designation );

            return string.Join( separator, territories.ToArray() );
        }

    }
}
