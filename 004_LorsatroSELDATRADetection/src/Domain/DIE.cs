/*
 * Holds the publication and last-modification dates of a DIE behind a status gate. Both date
 * getters throw InvalidOperationException unless Status is Available, while the internal setters
 * never check it, so code in this assembly can fill the fields in any order. The internal
 * constructor keeps creation inside the assembly, and COM clients see only IDIE.
 */
using Lorsatro.SELDATRA.API.Detection;
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E5E4E154-4905-47f9-A935-C5363F827E4B")]
    [ComVisible(true)]
    public class DIE : IDIE
    {
        DateTime _lastModifiedOn;
        DateTime _publishedOn;

        internal DIE() 
        { 
        }

        #region IDIE Members

        public DateTime LastModifiedOn
        {
            get
            {
                if (this.Status != DIEStatus.Available)
                    throw new InvalidOperationException("Le DIE n'est pas disponible");

                return _lastModifiedOn;
            }
            internal set
            {
                _lastModifiedOn = value;
            }
        }

        public DateTime PublishedOn
        {
            get
            {
                if (this.Status != DIEStatus.Available)
                    throw new InvalidOperationException("Le DIE n'est pas disponible");

                return _publishedOn;
            }
            internal set
            {
                _publishedOn = value;
            }
        }

        public DIEStatus Status { get; internal set; }

        #endregion
    }
}
