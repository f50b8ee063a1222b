using System.Drawing;
using System.Windows.Forms;

namespace BrameRia.GalbeRia
{
	/// <summary>
	/// A RichTextBox that can also show pictures: InsertImage puts the image at the end of the text,
	/// where it is kept whenever the box lays itself out.
	/// </summary>
	public class ExRichTextBox : RichTextBox
	{
		public void InsertImage(Image image)
		{
			Controls.Add(new PictureBox { Image = image, Size = image.Size, Tag = TextLength });
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			foreach (Control picture in Controls)
				picture.Location = GetPositionFromCharIndex((int)picture.Tag);
		}
	}
}
