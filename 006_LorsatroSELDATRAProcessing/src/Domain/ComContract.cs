/*
 * Presents a tender contract to COM callers. The constructor wraps each tender lot into a ComLot
 * in a new collection, and the deadline and contractor name are read from the wrapped contract on
 * each access. The object also serves as its own contractor company and its own notice collection
 * through explicit interface members, which is why Contractor and Notices return this.
 * ComLotCollection adds the typed ILot indexer and enumerator over the same list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    /// <summary>
    /// The contract of a tender: its deadline, contractor and lots. The tender file has no
    /// market or procedure names, supervisor or notices: those stay empty.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComContract : IContract, ICompany, INoticeCollection
    {
        private readonly Contract _source;

        /// <summary>
        /// Lots are wrapped once here into a separate collection, so lots added to the tender
        /// contract afterwards do not appear.
        /// </summary>
        public ComContract(Contract source)
        {
            _source = source;
            Lots = new ComLotCollection();
            foreach (Lot lot in source.Lots)
                Lots.Add(new ComLot(lot));
        }

        public DateTime Deadline
        {
            get { return _source.DeadLine; }
        }

        public string MarketType
        {
            get { return string.Empty; }
        }

        public string ProcedureType
        {
            get { return string.Empty; }
        }

        public ICompany Contractor
        {
            // Returns this only when the tender names a contractor; the ICompany name members
            // dereference that contractor and need it to be set.
            get { return _source.Contractor == null ? null : this; }
        }

        public ICompany Supervisor
        {
            get { return null; }
        }

        public ComLotCollection Lots { get; private set; }

        public INoticeCollection Notices
        {
            get { return this; }
        }

        ILotCollection IContract.Lots { get { return Lots; } }
        string ICompany.Name { get { return _source.Contractor.Name; } }
        /// <summary>
        /// ShortName repeats the full name.
        /// </summary>
        string ICompany.ShortName { get { return _source.Contractor.Name; } }
        string ICompany.RegistrationNumber { get { return string.Empty; } }
        IAddress ICompany.Address { get { return null; } }
        string ICompany.WebSite { get { return string.Empty; } }
        int ICompany.Id { get { return 0; } }
        /// <summary>
        /// Both Count members return 0 and the indexer throws for any index, so the notice list is
        /// always empty.
        /// </summary>
        int API.Processing.ICollection.Count { get { return 0; } }
        int INoticeCollection.Count { get { return 0; } }
        INotice INoticeCollection.this[int index] { get { throw new ArgumentOutOfRangeException("index"); } }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComLotCollection : Collection<ComLot>, ILotCollection
    {
        ILot ILotCollection.this[int index] { get { return this[index]; } }

        /// <summary>
        /// Yields each lot as ILot so the list can be enumerated through the typed interface.
        /// </summary>
        IEnumerator<ILot> IEnumerable<ILot>.GetEnumerator()
        {
            foreach (ComLot lot in this)
                yield return lot;
        }
    }
}
