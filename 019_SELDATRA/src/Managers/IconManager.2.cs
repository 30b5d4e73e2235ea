/*
 * Supplies application icons: a plain white one, a warning one, and a black one with a number
 * drawn on it. A static running count links the calls: the numbered overload adds to it, while the
 * plain and warning icons reset it to zero.
 */
using System.Drawing.Imaging;

namespace SELDATRA.Managers
{
    using System.Drawing;

    public static class IconManager
    {
        /// <summary>
        /// Sum of the numbers passed to GetIcon(int) since the last reset, which decides whether
        /// the next badge still fits one digit.
        /// </summary>
        private static int _currentCount = 0;

        public static Icon GetIcon()
        {
            _currentCount = 0;
            return Properties.Resources.icon_white;
        }

        public static Icon GetIcon(int numberToDisplay)
        {
            var bmp = Properties.Resources.icon_black.ToBitmap();
            using (var gr = Graphics.FromImage(bmp))
            {
                var font = new Font("Arial", 16, FontStyle.Bold);
                var brush = new SolidBrush(Color.White);
                string txt = string.Empty;
                // Tests the running total but draws only the new number: with a count of 2 and 3
                // passed, "3" is drawn and the count becomes 5; with a count of 7 and 3 passed,
                // "+9" is drawn in the smaller font.
                if (numberToDisplay + _currentCount <= 9)
                {
                    font = new Font("Arial", 18, FontStyle.Bold);
                    txt = numberToDisplay.ToString();
                    gr.DrawString(txt, font, brush, bmp.Width / 5, bmp.Height / 5);
                }
                else
                {
                    txt = "+9";
                    gr.DrawString(txt, font, brush, 0, bmp.Height / 4);
                }
                
            }

            // With nothing counted and nothing new, the drawn bitmap is dropped and the plain
            // white icon is returned instead.
            if(numberToDisplay == 0 && _currentCount == 0)
                return GetIcon();

            _currentCount += numberToDisplay;
            return Icon.FromHandle(bmp.GetHicon());
        }

        public static Icon GetProblemIcon()
        {
            _currentCount = 0;
            return Properties.Resources.icon_warning;
        }
    }
}
