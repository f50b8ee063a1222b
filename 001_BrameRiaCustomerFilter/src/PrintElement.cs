using System;
using System.Collections;
using System.Drawing;
using Crownwood.DotNetMagic.Controls;

namespace BrameRia.CustomerFilter
{
	/// <summary>
	/// An object PrintEngine prints: it adds its lines to the PrintElement it is given.
	/// </summary>
	public interface IPrintable
	{
		void Print(PrintElement element);
	}

	/// <summary>
	/// The lines one printed object (or the header, or the footer) takes on the page, top down:
	/// text in the engine's PrintFont or in a font of its own ([pagenum] replaced), rules, blank
	/// lines, images, and tree nodes, indented, with their image (the thumbs) before the text or
	/// without it.
	/// </summary>
	public class PrintElement
	{
		class Line { public string Text; public Font Font; public Image Image; public int Indent; public bool Rule; }

		IPrintable _printObject;
		ArrayList _lines = new ArrayList();

		public PrintElement(IPrintable printObject)
		{
			_printObject = printObject;
		}

		public void AddText(string text) { AddTextWithFont(text, null); }

		public void AddTextWithFont(string text, Font font) { _lines.Add(new Line { Text = text, Font = font }); }

		public void AddBlankLine() { AddText(""); }

		public void AddHorizontalRule() { _lines.Add(new Line { Rule = true }); }

		public void AddImage(Image image) { _lines.Add(new Line { Image = image }); }

		public void AddNodeWithImage(Node node, int indent) { _lines.Add(new Line { Text = node.Text, Font = node.NodeFont, Image = node.Image, Indent = indent }); }

		public void AddNodeWithImageWOThumb(Node node, int indent) { _lines.Add(new Line { Text = node.Text, Font = node.NodeFont, Indent = indent }); }

		float LineHeight(Line line, PrintEngine engine, Graphics g)
		{
			if (line.Rule)
				return 5;
			float h = line.Text == null ? 0 : (line.Font ?? engine.PrintFont).GetHeight(g);
			return line.Image == null ? h : Math.Max(h, line.Image.Height);
		}

		public float CalculateHeight(PrintEngine engine, Graphics g)
		{
			float h = 0;
			foreach (Line line in _lines)
				h += LineHeight(line, engine, g);
			return h;
		}

		public void Draw(PrintEngine engine, float y, Graphics g, Rectangle bounds)
		{
			foreach (Line line in _lines)
			{
				float x = bounds.Left + line.Indent, h = LineHeight(line, engine, g);
				if (line.Rule)
					g.DrawLine(Pens.Black, bounds.Left, y + 2, bounds.Right, y + 2);
				if (line.Image != null)
				{
					g.DrawImage(line.Image, x, y, line.Image.Width, line.Image.Height);
					x += line.Image.Width + 5;
				}
				if (line.Text != null)
					g.DrawString(engine.ReplaceTokens(line.Text), line.Font ?? engine.PrintFont, engine.PrintBrush, new RectangleF(x, y, bounds.Right - x, h));
				y += h;
			}
		}
	}
}
