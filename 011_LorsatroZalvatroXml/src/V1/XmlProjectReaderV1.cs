/*
 * Builds a Project from a V1 document. The project name comes from the worksheet's name. The
 * scribe, contract, messages and bill of quantities are then filled, each by its collection
 * reader, from fixed workbook paths. The constructors chain down to one shared context, and the V1
 * object factory is created when no factory is given.
 */
using System;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// Reads a whole V1 project from the document node. The scribe comes before the bill of
    /// quantities, because row markings look their documents up in the context.
    /// </summary>
    internal class XmlProjectReaderV1 : XmlReaderBase<Project>
    {
        public XmlProjectReaderV1(XPathNavigator rootNav)
            : this(rootNav, new XmlFactoryV1())
        {
        }

        public XmlProjectReaderV1(XPathNavigator rootNav, XmlObjectFactoryBase factory)
            : this(new XmlProjectReaderContext(rootNav, factory))
        {
        }

        public XmlProjectReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Virtual, so a derived reader can stamp a different version on the project; this one
        /// stamps 1.0.
        /// </summary>
        protected virtual Version Getversion()
        {
            return new Version(1, 0);
        }

        protected override void DoDeserialize(Project project)
        {
            // The name is kept in the shared context as well as on the project, where other
            // readers using that context can reach it.
            Context.ProjectName = Local.ReadString(XmlV1Res.ValProjectName);
            project.Name = Context.ProjectName;
            project.Version = Getversion();

            Context.ProjectDocuments = project.Scribe.Documents;
            ReadCollection(project.Scribe, Local.SelectSingleNode(XmlV1Res.EltScribe));
            ReadCollection(project.Contract, Local.SelectSingleNode(XmlV1Res.EltContract));
            // Messages are read from the ss:Workbook element itself, so the message reader's paths
            // are relative to the workbook.
            ReadCollection(project.Messages, Local.SelectSingleNode(XmlV1Res.EltWorkbook));
            ReadCollection(project.BillOfQuantity, Local.SelectSingleNode(XmlV1Res.EltWorksheet));
        }
    }
}
