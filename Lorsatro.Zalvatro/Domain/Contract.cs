/*
 * Holds the contract data a tender reader fills in. The constructor creates the three collections
 * so readers can add to them at once, while the single-value parts stay unset until assigned.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorsatro.Zalvatro.Domain
{
    /// <summary>
    /// The public contract the tender answers: who awards it, its reference and purpose, its lots.
    /// </summary>
    public class Contract
    {
        public Contract()
        {
            Keywords = new KeywordCollection();
            Lots = new LotCollection();
            Urls = new UrlCollection();
        }

        public Company Contractor { get; set; }

        /// <summary>
        /// DateTime defaults to DateTime.MinValue until a reader sets it.
        /// </summary>
        public DateTime DeadLine { get; set; }

        public MarketType MarketType { get; set; }

        public ProcedureType ProcedureType { get; set; }

        public string Purpose { get; set; }

        public string Reference { get; set; }

        /// <summary>
        /// The collections have private setters, so callers add to the instances created in the
        /// constructor rather than replacing them.
        /// </summary>
        public KeywordCollection Keywords { get; private set; }

        public LotCollection Lots { get; private set; }

        public UrlCollection Urls { get; private set; }
    }

    public class Company
    {
        public string Name { get; set; }
    }

    public class MarketType
    {
    }

    public class ProcedureType
    {
    }

    /// <summary>
    /// Code and Designation stay null until set; the V1 lot reader sets neither.
    /// </summary>
    public class Lot
    {
        public string Code { get; set; }

        public string Designation { get; set; }
    }

    public class Keyword
    {
    }

    public class Url
    {
    }

    public class KeywordCollection : Collection<Keyword>
    {
    }

    public class LotCollection : Collection<Lot>
    {
    }

    public class UrlCollection : Collection<Url>
    {
    }
}
