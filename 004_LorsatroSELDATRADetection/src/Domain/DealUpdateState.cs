#region USING_DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Lorsatro.SELDATRA.API.Detection;

#endregion


namespace Lorsatro.SELDATRA.Detection.Domain
{
    /// <summary>
    /// The class that represents an Update State of contained SELDATRA Deal.
    /// </summary>
    [Guid( "8a5e239b-ad50-4d27-b8cd-c63c0e16b41b" )]
    [ClassInterface( ClassInterfaceType.None )]
    [ComVisible( true )]
    public class DealUpdateState : IDealUpdateState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DealUpdateState" /> class.
        /// </summary>
        public DealUpdateState(DealUpdatedData updatedData)
        {
            this.UpdatedData = updatedData;            
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="DealUpdateState" /> class from being created.
        /// </summary>
        private DealUpdateState()
        {
        }

        #region OBJECT_OVERRIDE

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            string description;
            // Descriptions are cached by the integer value of the flag combination. The text is
            // built only the first time a combination is seen.
            if ( !Descriptions.TryGetValue( ( int )this.UpdatedData, out description ) )
            {
                StringBuilder str = new StringBuilder();

                // The parts always appear in this order: new, published, updated, whatever order
                // the flags were set in.
                if ( this.IsDataUpdated( DealUpdatedData.NewCorrectionNotice ) )
                {
                    str.Append( "Nouveau rectificatif" );
                    str.Append( ", " );
                }
                if ( this.IsDataUpdated( DealUpdatedData.DIEPublished ) )
                {
                    str.Append( "DIE publié" );
                    str.Append( ", " );
                }
                if ( this.IsDataUpdated( DealUpdatedData.DIEUpdated ) )
                {
                    str.Append( "DIE mis à jour" );
                    str.Append( ", " );
                }
                // This removes the trailing ", ". Example: IsNewKey | IsUpdatedKey gives "Nouveau
                // rectificatif, DIE mis à jour". A value with none of the three flags gives an
                // empty string, which is cached as well.
                description = ( str.Length > 0 ) ? str.ToString( 0, str.Length - ", ".Length ) : string.Empty;

                // This is reached only when TryGetValue found no entry, so Add does not meet a
                // duplicate key within a single call.
                Descriptions.Add( ( int )this.UpdatedData, description );
            }
            return description;
        }

        #endregion

        #region INTERNAL


        /// <summary>
        /// This is static and shared by every instance. Entries are added and never removed, so
        /// there is at most one per distinct flag value.
        /// </summary>
        private static readonly Dictionary<int, string> Descriptions = new Dictionary<int, string>();

        #endregion


        #region IDealUpdateState Implementation

        /// <summary>
        /// Gets a value indicating whether any data of the deal has been updated.
        /// </summary>
        /// <value><c>true</c> if any data has been updated; otherwise, <c>false</c>.</value>
        public bool HasUpdatedData
        {
            // This is true when any flag bit is set, whatever its meaning.
            get { return this.UpdatedData > 0; }
        }

        /// <summary>
        /// Gets the updated data.
        /// </summary>
        /// <value>The updated data.</value>
        public DealUpdatedData UpdatedData { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether the <see cref="UpdatedData"/> of this instance contains the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>
        ///   <c>true</c> if <see cref="UpdatedData"/> contains the specified data; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDataUpdated( DealUpdatedData data )
        {
            // This is true only when every bit of data is set, so a combined argument needs all of
            // its flags. An argument of 0 always returns true.
            return ( this.UpdatedData & data ) == data;
        }

        #endregion
    }
}
