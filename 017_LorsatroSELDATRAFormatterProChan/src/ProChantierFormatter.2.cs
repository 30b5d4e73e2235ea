/*
 * Prepends four flag columns to an already-built row, one per work-item level from 1 to 4, with a
 * 1 only in the column for the item's level.
 */
using System.Text;
using Lorsatro.SELDATRA.Api;

namespace Lorsatro.SELDATRA.Formatter.ProChantier
{
    public class ProChantierFormatter : IRowFormatter
    {
        public void FormatRow(StringBuilder stringBuilder, IWorkItem workItem, string fieldSep)
        {
            // Each flag ends with fieldSep, so the prefix joins the row's existing text; for level
            // 3 with fieldSep ";" it is "0;0;1;0;".
            switch (workItem.Level.Current.Value)
            {
                case 1:
                    stringBuilder.Insert(0, @"1" + fieldSep + @"0" + fieldSep + @"0" + fieldSep + @"0" + fieldSep);
                    break;
                case 2:
                    stringBuilder.Insert(0, @"0" + fieldSep + @"1" + fieldSep + @"0" + fieldSep + @"0" + fieldSep);
                    break;
                case 3:
                    stringBuilder.Insert(0, @"0" + fieldSep + @"0" + fieldSep + @"1" + fieldSep + @"0" + fieldSep);
                    break;
                case 4:
                    stringBuilder.Insert(0, @"0" + fieldSep + @"0" + fieldSep + @"0" + fieldSep + @"1" + fieldSep);
                    break;
                // Levels outside 1 to 4 still get four all-zero columns, keeping the column count
                // fixed.
                default:
                    stringBuilder.Insert(0, @"0" + fieldSep + @"0" + fieldSep + @"0" + fieldSep + @"0" + fieldSep);
                    break;
            }
        }
    }
}
