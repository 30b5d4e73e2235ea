/*
 * A plain data holder for a deal process: an id, three permission flags and display text, none
 * validated.
 */
namespace Lorsatro.SELDATRA.Detection.Domain
{
    using API.Detection;

    public class DealProcess : IDealProcess
    {
        /// <summary>
        /// Each read builds a new instance, so callers may change it freely; every flag is false
        /// and both strings are null.
        /// </summary>
        public static IDealProcess Empty
        {
            get
            {
                return new DealProcess
                {
                    IsValidationRequired = false
                };
            }
        }

        public string ProcessId { get; set; }

        public bool IsValidationRequired { get; set; }
        
        public bool IsPasswordRequired { get; set; }

        public bool IsProcessAllowed { get; set; }

        public string FormattedText { get; set; }
    }
}
