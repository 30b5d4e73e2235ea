using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    /// <summary>
    /// A tender project loaded from a folder or a zip. Id is the path it was loaded from, Path the
    /// folder or zip that holds its files.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComProject : IProject, IMessageCollection
    {
        private readonly Project _source;

        public ComProject(Project source, string id, string path)
        {
            _source = source;
            Id = id;
            Path = path;
            Contract = new ComContract(source.Contract);
            BillOfQuantity = new ComBillOfQuantity(this, source.BillOfQuantity);
        }

        public string Id { get; private set; }

        public string Path { get; private set; }

        public string Name
        {
            get { return _source.Name; }
        }

        public string Reference
        {
            get { return _source.Contract.Reference; }
        }

        public ComContract Contract { get; private set; }

        public ComBillOfQuantity BillOfQuantity { get; private set; }

        /// <summary>
        /// The documents (DET, BPX) of the tender, which the viewers show.
        /// </summary>
        public IEnumerable<Document> Documents
        {
            get { return _source.Scribe.Documents; }
        }

        public IMessageCollection Messages
        {
            get { return this; }
        }

        IContract IProject.Contract { get { return Contract; } }
        IBillOfQuantity IProject.BillOfQuantity { get { return BillOfQuantity; } }
        string[] IMessageCollection.Informations { get { return GetMessages(MessageCategory.Information); } }
        string[] IMessageCollection.Warnings { get { return GetMessages(MessageCategory.Warning); } }
        string[] IMessageCollection.Errors { get { return GetMessages(MessageCategory.Error); } }

        private string[] GetMessages(MessageCategory category)
        {
            return _source.Messages.Where(m => m.Category == category).Select(m => m.Text).ToArray();
        }
    }
}
