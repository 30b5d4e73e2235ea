/*
 * Reads a project from an XML stream. It detects the document's version, loads a navigator for
 * that version through the schema source, then creates the reader type registered for that version
 * by reflection and runs it on the root. The static constructor fills the version table once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Properties;
using Lorsatro.Zalvatro.Serialization;
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Xml.V1;
using Lorsatro.Zalvatro.Xml.V11;

namespace Lorsatro.Zalvatro.Xml {
    public class XmlProjectSerializer : IProjectSerializer {
        /// <summary>
        /// Holds the first registered version, 1.0 as the static constructor stands, and is passed
        /// to the version reader as its default.
        /// </summary>
        public static Version DefaultVersion;
        /// <summary>
        /// Each reader type needs a public constructor that takes only an XPathNavigator, because
        /// Activator.CreateInstance is given just the root navigator.
        /// </summary>
        private static readonly Dictionary<Version, Type> Readers = new Dictionary<Version, Type>();
        private readonly IXmlSchemaSource _schemaSource;

        static XmlProjectSerializer() {
            // Registration order matters, since the first registration becomes DefaultVersion; a
            // duplicate version would make Dictionary.Add throw during type initialization.
            RegisterProjectReader<XmlProjectReaderV1>(new Version(1, 0));
            RegisterProjectReader<XmlProjectReaderV11>(new Version(1, 1));
        }

        public XmlProjectSerializer()
            : this(new EmptySchemaSource()) {
        }

        public XmlProjectSerializer(IXmlSchemaSource schemaSource) {
            _schemaSource = Enforce.NotNull(schemaSource);
        }

        private static XmlReaderBase<Project> CreateProjectReader(Version version, XPathNavigator rootNav) {
            Type projReaderType;

            if (Readers.TryGetValue(version, out projReaderType)) {
                // Keys match by Version equality, so 1.1 is not found as 1.1.0, because the build
                // numbers -1 and 0 differ.
                return (XmlReaderBase<Project>) Activator.CreateInstance(projReaderType, rootNav);
            }

            // This is thrown inside Deserialize's try block, so callers receive it as the inner
            // exception of another ZalvatroException.
            throw new ZalvatroException(string.Format(Resources.ReaderNotFoundException, version));
        }

        private static void RegisterProjectReader<T>(Version version) where T : XmlReaderBase<Project> {
            Readers.Add(version, typeof (T));

            if (DefaultVersion == null) {
                DefaultVersion = version;
            }
        }

        #region IProjectSerializer Members
        public Project Deserialize(Stream stream) {
            var version = new XmlVersionReader().GetVersion(stream, DefaultVersion);
            // The same stream goes first to version detection and then to loading.
            var rootNav = new XmlLoader(version, _schemaSource).GetNavigator(stream);

            // Errors from version detection and loading are thrown unwrapped. Reader errors,
            // including an unknown version, are wrapped in ZalvatroException.
            try {
                var reader = CreateProjectReader(version, rootNav);
                return reader.Deserialize(rootNav);
            }
            catch (Exception ex) {
                throw new ZalvatroException("Erreur lors de la lecture d'un élément", ex);
            }
        }

        public Stream Serialize(Stream stream, Project project) {
            throw new NotImplementedException();
        }

        public Stream Serialize(Stream stream, Project project, Version version) {
            throw new NotImplementedException();
        }
        #endregion
    }
}
