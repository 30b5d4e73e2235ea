/*
 * Chooses a project updater for a stored XML project. It reads the format version from the stream,
 * falling back to XmlProjectSerializer.DefaultVersion. It then creates the updater type registered
 * for that version. The registry is static and is filled once by the static constructor with the
 * 1.0 and 1.1 updaters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorsatro.Zalvatro.Properties;
using Lorsatro.Zalvatro.Serialization;
using Lorsatro.Zalvatro.Xml.V1;
using Lorsatro.Zalvatro.Xml.V11;

namespace Lorsatro.Zalvatro.Xml
{
    public class XmlProjectUpdater
    {
        private static readonly Dictionary<Version, Type> Updaters;
        private readonly IXmlSchemaSource _schemaSource;

        static XmlProjectUpdater()
        {
            Updaters = new Dictionary<Version, Type>();
            Register<XmlProjectUpdaterV1>(new Version(1, 0));
            Register<XmlProjectUpdaterV11>(new Version(1, 1));
        }

        public XmlProjectUpdater()
            : this(new EmptySchemaSource())
        {
        }

        public XmlProjectUpdater(IXmlSchemaSource schemaSource)
        {
            _schemaSource = Enforce.NotNull(schemaSource);
        }

        public IProjectUpdater GetUpdater(string projectName, Stream stream, string rootPath)
        {
            var version = new XmlVersionReader()
                .GetVersion(stream, XmlProjectSerializer.DefaultVersion);
            
            return CreateUpdater(version, projectName, stream, rootPath);
        }

        private static IProjectUpdater CreateUpdater(Version version, string projectName, Stream stream, string rootPath)
        {
            Type updaterType;

            // The lookup needs an exact Version match: Version(1, 0) has Build -1, so a version
            // read as 1.0.0 finds no updater and the exception below is thrown.
            if (Updaters.TryGetValue(version, out updaterType))
            {
                // A registered type needs a public constructor that takes the project name, stream
                // and root path, in that order.
                return (IProjectUpdater)Activator.CreateInstance(updaterType, projectName, stream, rootPath);
            }

            throw new ZalvatroException(
                string.Format(Resources.UpdaterNotFoundException, version));
        }

        private static void Register<T>(Version version)
            where T : IProjectUpdater
        {
            // Dictionary.Add throws on a repeated version, so each version can be registered only
            // once.
            Updaters.Add(version, typeof(T));
        }
    }
}
