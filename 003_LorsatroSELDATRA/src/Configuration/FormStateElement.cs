using System.Configuration;

namespace Lorsatro.SELDATRA.Configuration
{
    /// <summary>
    /// Represents a form state element. 
    /// The <b>Id</b> property serves as key for this structure. 
    /// <b>Data</b> holds the serialized form state. 
    /// </summary>
    internal class FormStateElement : ConfigurationElement
    {
        private const string IdKey = "id";
        private const string DataKey = "data";

        /// <summary>
        /// Id is the collection key, and both attributes are required, so an element missing either
        /// one fails when the file is loaded.
        /// </summary>
        [ConfigurationProperty(IdKey, IsRequired = true, IsKey = true)]
        public string Id
        {
            get { return this[IdKey] as string; }
            set { this[IdKey] = value; }
        }

        [ConfigurationProperty(DataKey, IsRequired = true)]
        public string Data
        {
            get { return this[DataKey] as string; }
            set { this[DataKey] = value; }
        }
    }
}
