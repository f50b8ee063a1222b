using System;
using System.Collections;
using System.Drawing;
using System.IO;
using BrameRia.CustomerFilter;

namespace MMReader
{
	/// <summary>
	/// Reads the images a result carries.
	/// </summary>
	public class MMReader
	{
		/// <summary>
		/// Decodes an image sent base64-encoded in a result XML (a _g10_Thumb).
		/// </summary>
		public Image getImageFromBase64String(string base64, bool useEmbeddedColorManagement)
		{
			return Image.FromStream(new MemoryStream(Convert.FromBase64String(base64)), useEmbeddedColorManagement);
		}
	}

	/// <summary>
	/// The thumbs the archive holds for a document: the image files in
	/// Filter.Elvavio_ArchivPath\range\handle (range as Filter.GetArchivRange), in name order.
	/// </summary>
	public class Thumbs
	{
		public static ArrayList GetThumbsFromArchiv(int HandleNummer)
		{
			string[] files = Directory.GetFiles(Path.Combine(Filter.Elvavio_ArchivPath, Filter.GetArchivRange(HandleNummer).ToString(), HandleNummer.ToString()));
			Array.Sort(files);
			ArrayList thumbs = new ArrayList();
			foreach (string file in files)
				thumbs.Add(Image.FromFile(file));
			return thumbs;
		}
	}
}
