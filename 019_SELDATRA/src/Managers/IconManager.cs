/*
 * Returns resource icons or a black icon with a number drawn on it, keeping a running total in
 * _currentCount that the white and warning icons reset to zero.
 */
using System.Drawing;
using SELDATRA.Properties;

namespace SELDATRA.Managers {
	public static class IconManager {
		static int _currentCount = 0;

		public static Icon GetIcon () {
			_currentCount = 0;
			return Resources.icon_white;
		}

		public static Icon GetIcon (int numberToDisplay) {
			Bitmap bitmap = Resources.icon_black.ToBitmap();
			using (Graphics g = Graphics.FromImage(bitmap)) {
				Font font = new Font("Arial", 16, FontStyle.Bold);
				SolidBrush brush = new SolidBrush(Color.White);
				string numberToDisplayStr = string.Empty;
				// The test adds the running total, but only the new number is drawn: total 3 plus
				// 4 draws "4", total 6 plus 4 draws "+9".
				if (numberToDisplay + _currentCount <= 9) {
					font = new Font("Arial", 18, FontStyle.Bold);
					numberToDisplayStr = numberToDisplay.ToString();
					g.DrawString(numberToDisplayStr, font, brush, (float)(bitmap.Width / 5), (float)(bitmap.Height / 5));
				} else {
					numberToDisplayStr = "+9";
					g.DrawString(numberToDisplayStr, font, brush, 0, (float)(bitmap.Height / 4));
				}
			}
			// With nothing new and a zero total, the white icon is returned instead.
			if (numberToDisplay == 0 && _currentCount == 0)
				return GetIcon();

			_currentCount += numberToDisplay;

			return Icon.FromHandle(bitmap.GetHicon());
		}

		public static Icon GetProblemIcon () {
			_currentCount = 0;
			return Resources.icon_warning;
		}
	}
}
