/*
 * Models one deal as a COM-visible record: plain settable properties plus three child collections
 * (activities, DCE files, territories). The constructor creates the collections, and only code in
 * this assembly fills them through the Add methods, each of which passes the item through
 * Enforce.NotNull first. Outside callers see the collections only through their interfaces.
 * IsDocumentAvailable draws on two sources, the Notice property and the DCE file list, to say
 * whether a document type exists.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;

using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Detection.Domain
{
    [Guid("1ce8b738-8b54-41be-bc43-adc0f8196c0e")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Deal : IDeal
    {
        internal Deal()
        {
            _activities = new ActivityCollection();
            _dceFiles = new DCEFileCollection();
            _territories = new TerritoryCollection();
        }

        public string Caption
        {
            get; set;
        }

        public ICompany Contractor
        {
            get; set;
        }

        public IDIE DIE
        {
            get; set;
        }

        public DateTime DeadLine
        {
            get; set;
        }

        public int Id
        {
            get; set;
        }

        public bool IsPrivate
        {
            get; set;
        }

        public RestrictionType IsRestricted
        {
            get; set;
        }

        public DateTime LastModifiedOn
        {
            get; set;
        }

        public ILot Lot
        {
            get; set;
        }

        public IMarketType MarketType
        {
            get; set;
        }

        public INotice Notice
        {
            get; set;
        }

        public string OriginUrl
        {
            get; set;
        }

        public IProcedureType ProcedureType
        {
            get; set;
        }

        public DateTime PublishedOn
        {
            get; set;
        }

        public string Reference
        {
            get; set;
        }

        public DealStatus Status
        {
            get; set;
        }

        public string Subject
        {
            get; set;
        }

        public ICompany Supervisor
        {
            get; set;
        }

        public ITender Tender
        {
            get; set;
        }

        internal void AddActivity(Activity activity)
        {
            _activities.Add(Enforce.NotNull(activity));
        }

        internal void AddDCEFile(DCEFile dceFile)
        {
            _dceFiles.Add(Enforce.NotNull(dceFile));
        }

        internal void AddTerritory(Territory territory)
        {
            _territories.Add(Enforce.NotNull(territory));
        }

        public IActivityCollection Activities
        {
            get { return _activities; }
        }

        public IDCEFileCollection DCEFiles
        {
            get { return _dceFiles; }
        }

        public ITerritoryCollection Territories
        {
            get { return _territories; }
        }

        public bool IsDocumentAvailable(DCEFileType docType)
        {
            // The Avis type is answered by whether Notice is set, not by the file list. Any other
            // type needs at least one DCE file whose Type equals it, so with no files the answer
            // is false.
            if (docType == DCEFileType.Avis)
            {
                return Notice != null;
            }
            return DCEFiles.Any(doc => doc.Type == docType);
        }
        
        /// <summary>
        /// Readonly and assigned in the constructor, so Activities, DCEFiles and Territories never
        /// return null.
        /// </summary>
        readonly ActivityCollection _activities;
        readonly DCEFileCollection _dceFiles;
        readonly TerritoryCollection _territories;
        /// <summary>
        /// Shared instance built by the internal constructor: empty collections, null references,
        /// zero Id and default dates.
        /// </summary>
        public static readonly IDeal Empty = new Deal();
    }
}
