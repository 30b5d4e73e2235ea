namespace Lorsatro.SELDATRA.Processing.Import
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Xml;

    using Lorsatro.SELDATRA.API;
    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Formatter;
    using Lorsatro.SELDATRA.Processing.Serialization;
    using Lorsatro.SELDATRA.Processing.Toolbox;
    using Lorsatro.SELDATRA.Reporting;

    /// <summary>
    /// Imports a project for the estimating software: Format runs the format rules of the config
    /// on the bill of quantities and reports each change; SaveToTxt / SaveToXml write the import
    /// file beside the project and return its path.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProjectImporter : IProjectImporter
    {
        private readonly ProcessingEngine _engine;
        private readonly ComProject _project;
        private readonly Report _report;
        private BillOfQuantityEditor _editor;

        public ProjectImporter(ProcessingEngine engine, ComProject project)
        {
            _engine = engine;
            _project = Enforce.NotNull(project);
            _report = new Report("Import " + project.Name);
        }

        public IReport Report
        {
            get { return _report; }
        }

        public void Format()
        {
            new BillOfQuantityFormater(_engine.Config, _report).Format(_project.BillOfQuantity.Root);
        }

        /// <summary>
        /// The editor of the toolbox on the project's bill of quantities, the same one until Done.
        /// </summary>
        public IBillOfQuantityEditor Edit()
        {
            return _editor ?? (_editor = new BillOfQuantityEditor(_project.BillOfQuantity.Root, _engine.Config, _report));
        }

        /// <summary>
        /// The editing is over; the bill of quantities is the one Format and the editor left.
        /// </summary>
        public void Done()
        {
            if (_editor != null)
                _editor.Validate();
            _editor = null;
        }

        public string SaveToTxt()
        {
            string path = GetImportFilePath(".txt");
            var txtWriter = new TxtImportFileWriter(_engine.Config.AppConfig);
            using (var writer = new StreamWriter(path, false, new UTF8Encoding(false)))
            {
                txtWriter.Write(_project.BillOfQuantity.Root, writer);
            }
            return path;
        }

        public string SaveToXml()
        {
            string path = GetImportFilePath(".xml");
            using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                new BillOfQuantityXmlWriter(writer).Write(_project.BillOfQuantity.Root);
            }
            return path;
        }

        private string GetImportFilePath(string extension)
        {
            return Path.Combine(_project.Path, _project.Name + "_import" + extension);
        }
    }
}
