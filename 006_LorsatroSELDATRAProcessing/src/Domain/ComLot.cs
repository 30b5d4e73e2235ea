/*
 * Wraps a domain Lot as a COM-visible ILot. Reference returns the lot's Code and Subject returns
 * its Designation, both read from the wrapped lot on each access.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;


namespace Lorsatro.SELDATRA.Processing.Domain {
    [Guid("0c10fcf9-6ab9-48b1-b15c-4bc44c3e1c3c")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComLot : ILot {
        private readonly Lot _source;

        public ComLot(Lot source) {
            _source = source;
        }

        #region ILot Members

        /// <summary>
        /// Caption always returns the empty string and takes nothing from the wrapped lot.
        /// </summary>
        public string Caption { get { return String.Empty; } }

        public string Reference {
            get { return _source.Code; }
        }

        public string Subject {
            get { return _source.Designation; }
        }

        #endregion
    }
}
