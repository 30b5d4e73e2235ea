/*
 * A DevExpress TextEdit that lets only digits and Backspace through from the keyboard and turns
 * Enter into a move to the next control.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Lorsatro.SELDATRA.AXViewer
{
    public class NumericTextBox : TextEdit
    {
        public decimal DecimalValue
        { 
            get
            {
                // Parse throws FormatException on empty text, which deleting every digit produces.
                return Decimal.Parse(Text);
            }
        }

        public int IntValue
        { 
            get
            {
                return Int32.Parse(Text);
            }
        }

        public int MaxPage
        {
            get;
            set;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (Char.IsDigit(e.KeyChar))
            {
                return;
            }

            // Letting Backspace through keeps deletion working.
            if (e.KeyChar == '\b')
            {
                return;
            }

            if (e.KeyChar == '\r')
            {
                // Moves focus forward, wrapping past the last control.
                base.Parent.SelectNextControl(this, true, false, true, true);
                return;
            }

            // Minus signs and decimal separators are dropped too, so typed text holds digits only.
            e.Handled = true;

        }
    }
}
