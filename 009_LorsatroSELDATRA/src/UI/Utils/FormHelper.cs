using System.Drawing;
using System.Windows.Forms;

namespace Lorsatro.SELDATRA.UI.Utils
{

	/// <summary>
	/// Helper class used to create Blurred forms.
	/// </summary>
	public static class FormHelper
	{
		/// <summary>
		/// Blurs the specified ctl.
		/// </summary>
		/// <param name="ctl">The ctl.</param>
		/// <returns></returns>
		public static Control Blur(Control ctl)
		{
			Bitmap screenshot = TakeScreenshot(ctl);
			
			BitmapFilter.GaussianBlur(screenshot, 0);

			var pictureBox = new PictureBox();
			pictureBox.Image = screenshot;
			pictureBox.Top = 0;
			pictureBox.Left = 0;
			pictureBox.Width = ctl.ClientSize.Width;
			pictureBox.Height = ctl.ClientSize.Height;
			// Anchored on all sides so the overlay keeps covering the control when it is resized.
			pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;

			ctl.Controls.Add(pictureBox);
			pictureBox.BringToFront();

			return pictureBox;
		}


		/// <summary>
		/// Takes the screenshot.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <returns></returns>
		public static Bitmap TakeScreenshot(Control control)
		{
			// The bitmap is sized to the whole control, but only the client area is copied into
			// it.
			Bitmap bmp = new Bitmap(control.Size.Width, control.Size.Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				// Copies pixels from the screen, so anything drawn over the control at that moment
				// is captured too.
				g.CopyFromScreen(control.PointToScreen(control.ClientRectangle.Location), new Point(0, 0), control.ClientRectangle.Size);
			}
			return bmp;
		}
	}
}
