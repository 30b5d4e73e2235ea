namespace Lorsatro.SELDATRA.Commons.Detection
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using Lorsatro.SELDATRA.Api.Detection.Domain;
    using Lorsatro.SELDATRA.Commons.Domain.Detection;
    using Lorsatro.SELDATRA.Infrastructure;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Representa una colección de rotulaciones 
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6dd57da5-08a4-422f-bd50-cd902cc23483")]
    [ComVisible(true)]
    public class ActivityCollection : Collection<IActivity>, IActivityCollection, IXmlSerializable
    {
        /// <summary>
        /// Devuelve una cadena con todas las rotulaciones delimitadas por un separador.
        /// </summary>
        /// <returns>Cadena con las rotulaciones delimitadas por un separador.</returns>
        public override string ToString()
        {
            // Passing null makes this use the default ", " separator.
            return this.ToString(null);
        }

        /// <summary>
        /// Obtiene el número total de rotulaciones.
        /// </summary>
        /// <value>Número de rotulaciones.</value>
        public int FullCount
        {
            get
            {
                // This is the same value as Count; no items are filtered out.
                return base.Count;
            }
        }

        /// <summary>
        /// Devuelve una cadena con todos las rotulaciones delimitadas por un separador.
        /// </summary>
        /// <param name="separator">Cadena para delimitar cada rótulo</param>
        /// <returns>Cadena con las rotulaciones delimitadas por un separador.</returns>
        public string ToString(string separator)
        {
            // A null or empty separator falls back to ", ", so an empty string cannot be used to
            // join names with no gap. For example, names "Walk" and "Run" give "Walk, Run".
            if (string.IsNullOrEmpty(separator))
            {
                separator = ", ";
            }

            List<string> list = new List<string>();

            foreach (IActivity activity in base.Items)
            {
                list.Add(activity.Designation);
            }

            // An empty collection yields an empty string. Names appear in the collection's order,
            // and a null Designation becomes an empty entry.
            return string.Join(separator, list.ToArray());
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Gets an <see cref="T:System.Xml.Schema.XmlSchema"></see> 
        /// that describes the XML representation of the object that is produced by the 
        /// <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"></see> 
        /// method and consumed by the 
        /// <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"></see> method.
        /// </summary>
        /// <returns>An <see cref="T:System.Xml.Schema.XmlSchema"></see> 
        /// that describes the XML representation of the object that is produced by the 
        /// <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"></see> 
        /// and consumed by the 
        /// <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"></see> method.
        /// </returns>
        XmlSchema IXmlSerializable.GetSchema()
        {
            // A null schema is the usual return for IXmlSerializable implementations.
            return null;
        }

        /// <summary>
        /// Generates a object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"></see> stream from which the object is deserialized.</param>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Reading and writing use the same Activity/IActivity type pair, so changing one call
            // without the other would break round-tripping.
            XmlSerializationHelper.ReadCollection<Activity, IActivity>(reader, this);
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"></see> stream to which the object is serialized.</param>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            XmlSerializationHelper.WriteCollection<Activity, IActivity>(writer, this);
        }

        #endregion
    }
}
