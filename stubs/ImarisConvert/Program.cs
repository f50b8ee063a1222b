// Stand-in for ImarisConvert.exe, the outside image converter that the customer filter's document
// views (001 frmCustomer_1/_2) start from Converter\ImarisConvert\ beside the host program. Written
// from that call: "-i <image file> -ii <image index> -ts <thumb size> -t <tif file>" writes image
// number <index> (0-based page of a multi-page file such as a TIFF) scaled to fit a square of
// <thumb size> pixels, as a TIFF. An index past the last page writes nothing and exits with 1.
using System;
using System.Drawing;
using System.Drawing.Imaging;

static class Program
{
	static int Main(string[] args)
	{
		string input = null, output = null;
		int index = 0, size = 176;
		for (int i = 0; i + 1 < args.Length; i += 2)
			switch (args[i])
			{
				case "-i": input = args[i + 1]; break;
				case "-ii": index = int.Parse(args[i + 1]); break;
				case "-ts": size = int.Parse(args[i + 1]); break;
				case "-t": output = args[i + 1]; break;
			}
		using (Image image = Image.FromFile(input))
		{
			if (index < 0 || index >= image.GetFrameCount(FrameDimension.Page))
				return 1;
			image.SelectActiveFrame(FrameDimension.Page, index);
			float scale = Math.Min((float)size / image.Width, (float)size / image.Height);
			using (Bitmap thumb = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
				thumb.Save(output, ImageFormat.Tiff);
		}
		return 0;
	}
}
