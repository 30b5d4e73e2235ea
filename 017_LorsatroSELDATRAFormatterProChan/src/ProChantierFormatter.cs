/*
 * Prefixes each row with four one-hot flag columns marking whether the work item is at level 1, 2,
 * 3 or 4, each flag followed by the field separator.
 */
using System;
using System.Text;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Formatter.ProChantier
{
    public class ProChantierFormatter : IRowFormatter
    {
        public void FormatRow(StringBuilder stringBuilder, IWorkItem workItem, String fieldSep)
        {
            switch (workItem.Level.Current.Value)
            {
                case 1:
                    // Inserting at index 0 puts the flags before text already in the builder; with
                    // ";" a level-1 row starts "1;0;0;0;".
                    stringBuilder.Insert(0, string.Format("1{0}0{0}0{0}0{0}", fieldSep));
                    break;
                case 2:
                    stringBuilder.Insert(0, string.Format("0{0}1{0}0{0}0{0}", fieldSep));
                    break;
                case 3:
                    stringBuilder.Insert(0, string.Format("0{0}0{0}1{0}0{0}", fieldSep));
                    break;
                case 4:
                    stringBuilder.Insert(0, string.Format("0{0}0{0}0{0}1{0}", fieldSep));
                    break;
                default:
                    // Any other level still gets four zero columns, so every row keeps the same
                    // column count.
                    stringBuilder.Insert(0, string.Format("0{0}0{0}0{0}0{0}", fieldSep));
                    break;
            }

        }
    }
}
