namespace Lorsatro.SELDATRA.Commons.Detection
{
	using System;
    using System.Collections.ObjectModel;
	using System.Runtime.InteropServices;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	
	using Lorsatro.SELDATRA.Api.Detection.Domain;
	using Lorsatro.SELDATRA.Infrastructure;
	
	/// <summary>
	/// Represents a collection of ZalvatroMessage objects.
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("877c0efe-f966-44b6-a9ce-5e11b7b8502b")]
	public class ZalvatroMessageCollection : Collection<IZalvatroMessage>, IZalvatroMessageCollection, IXmlSerializable
	{
        #region Properties

        /// <summary>
        /// Returns the number of ZalvatroMessages in the collection.
        /// </summary>
        public int FullCount
        {
            get { return this.Count; }
        }

        #endregion
        
		#region IZalvatroMessageCollection Members
        
        IZalvatroMessage IZalvatroMessageCollection.this[int index]
		{
            // Indexes Items directly; an index outside 0 to Count - 1 throws.
            get { return this.Items[index]; }
		}
		#endregion
		
		#region IXmlSerializable Members
		
		XmlSchema IXmlSerializable.GetSchema()
		{
			// Returning null is the usual result for IXmlSerializable; the serializer does not use
			// this schema.
			return null;
		}
		
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
            // Elements are read as concrete ZalvatroMessage instances and added to this collection,
            // since the interface type cannot be created directly.
            XmlSerializationHelper.ReadCollection<ZalvatroMessage, IZalvatroMessage>(reader, this);
		}
		
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
            // Writes each item as ZalvatroMessage, matching the type ReadXml expects when reading
            // back.
            XmlSerializationHelper.WriteCollection<ZalvatroMessage, IZalvatroMessage>(writer, this);
		}
		#endregion
	}
}
