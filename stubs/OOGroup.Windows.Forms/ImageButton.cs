// Stand-in for the third-party OOGroup.Windows.Forms.ImageButton, which no package registry serves.
// Written from its callers in this project (001 frmCustomer_1/_2, 012 WebSearch, 006 Conference): a
// Button that also draws an image, placed by an alignment inside the given padding, greyed while the
// button is disabled.
using System.Drawing;
using System.Windows.Forms;

namespace OOGroup.Windows.Forms
{
	public class ImageButton : Button
	{
		public enum Alignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

		Bitmap image;
		Alignment align;
		Padding pad;

		public void SetImage(Bitmap image, Alignment align, int padLeft, int padTop, int padRight, int padBottom)
		{
			this.image = image;
			this.align = align;
			pad = new Padding(padLeft, padTop, padRight, padBottom);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (image == null)
				return;
			int col = (int)align % 3, row = (int)align / 3;
			int x = pad.Left + (Width - pad.Horizontal - image.Width) * col / 2;
			int y = pad.Top + (Height - pad.Vertical - image.Height) * row / 2;
			if (Enabled)
				e.Graphics.DrawImage(image, x, y, image.Width, image.Height);
			else
				ControlPaint.DrawImageDisabled(e.Graphics, image, x, y, BackColor);
		}
	}
}
