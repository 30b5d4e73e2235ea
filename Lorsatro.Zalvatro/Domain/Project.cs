using System;

namespace Lorsatro.Zalvatro.Domain
{
    /// <summary>
    /// A tender file once read: its layout (scribe), contract, messages and bill of quantities.
    /// The parts exist from the start and the readers fill them in place.
    /// </summary>
    public class Project
    {
        public Project()
        {
            Scribe = new Scribe();
            Contract = new Contract();
            Messages = new MessageCollection();
            BillOfQuantity = new BillOfQuantity();
        }

        /// <summary>
        /// The worksheet name, which the updater uses to find the rows again.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The format version of the file the project was read from.
        /// </summary>
        public Version Version { get; set; }

        public Scribe Scribe { get; private set; }

        public Contract Contract { get; private set; }

        public MessageCollection Messages { get; private set; }

        public BillOfQuantity BillOfQuantity { get; private set; }
    }
}
