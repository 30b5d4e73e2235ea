using System;
using System.IO;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Serialization
{
    /// <summary>
    /// Reads a project from a tender file, and writes one back.
    /// </summary>
    public interface IProjectSerializer
    {
        Project Deserialize(Stream stream);

        Stream Serialize(Stream stream, Project project);

        Stream Serialize(Stream stream, Project project, Version version);
    }
}
