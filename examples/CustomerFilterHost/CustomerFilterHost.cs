// Example host of the customer filter plug-in (CustomerFilter.dll). It does the part of the search
// client that calls the plug-in, on input it makes, and nothing more: result teasers and thumb nodes
// (Filter hooks), the menu hooks, the document views frmCustomer_1/_2, and printing (PrintEngine).
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrameRia.CustomerFilter;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using TabControl = System.Windows.Forms.TabControl;
using TabPage = System.Windows.Forms.TabPage;

namespace BrameRia.CustomerFilterHost
{
	public class HostForm : Form
	{
		static readonly string Data = Path.Combine(Application.StartupPath, "Data");
		static readonly string[] Words = { "report", "quarterly" };
		const string DocumentXML = "<root><DOKUMENT><Document_Details/><Title>Quarterly report 2005</Title><Author>Anna Berger</Author>"
			+ "<Subject>Sales report for the third quarter</Subject><Link>http://www.brameria.example/reports/q3.html</Link>"
			+ "<ImageCount>3</ImageCount><_g10_props><FileName>report.tif</FileName></_g10_props></DOKUMENT></root>";

		TreeControl results = new TreeControl { Dock = DockStyle.Fill };
		ArrayList deleteAtEnd = new ArrayList();

		public HostForm()
		{
			Text = "CustomerFilter host";
			Size = new Size(900, 680);
			// The archive path must be set before AddResult, which reads the thumbs from it.
			Filter.Elvavio_ArchivPath = Path.Combine(Data, "Archiv");
			Filter.Elvavio_ShowThumbs = true;

			// Results: one result per place a document can come from.
			string pc = SystemInformation.ComputerName;
			// Only this result has ImportedFrom equal to this computer's name, so it alone is
			// passed as local.
			AddResult("<ImportedFrom>" + pc + "</ImportedFrom><Directory>C:\\Docs</Directory><FileName>report.tif</FileName>", true);
			AddResult("<ImportedFrom>OTHERPC</ImportedFrom><Directory>D:\\Shared</Directory><FileName>report.tif</FileName>", false);
			AddResult("<MailSubject>Quarterly report</MailSubject><FileName>report.tif</FileName>", false);
			AddResult("<ImportedFrom>" + pc + "</ImportedFrom><ZipArchiv>C:\\Docs\\reports.zip|report.tif</ZipArchiv><FileName>report.tif</FileName>", false);

			// The menu hooks keep the entries the customer wants.
			MenuCommand resultMenu = new MenuCommand("Result");
			ArrayList commands = new ArrayList();
			foreach (string name in new[] { "Open", "Open with", "Open folder", "Copy path", "Send to", "Mail", "Delete", "Rename", "Properties", "Export", "Print", "Add to list" })
			{
				// Only Print has a handler.
				MenuCommand command = new MenuCommand(name, name == "Print" ? (s, e) => Print() : (EventHandler)null);
				resultMenu.MenuCommands.Add(command);
				commands.Add(command);
			}
			// The instance is not kept; it receives the same commands the menu shows.
			new CustomResultMenu1(commands, DocumentXML, "DOKUMENT", true, "", "", "", "");
			MenuControl menu = new MenuControl();
			menu.MenuCommands.Add(resultMenu);
			Panel actions = new Panel { Dock = DockStyle.Left, Width = 140, BackColor = Color.AliceBlue };
			ArrayList panels = new ArrayList();
			// Panels docked Top are laid out from the last added, so building from 14 down puts
			// "Action 0" at the top. Insert(0) keeps panels[i] holding "Action i".
			for (int i = 14; i >= 0; i--)
			{
				Panel p = new Panel { Dock = DockStyle.Top, Height = 28 };
				p.Controls.Add(new Label { Text = "Action " + i, Dock = DockStyle.Fill });
				actions.Controls.Add(p);
				panels.Insert(0, p);
			}
			new CustomActionMenu1(panels, DocumentXML);

			// The two document views, each filled into a panel of the host.
			ImageList nav = new ImageList();
			// Image order is blank, left arrow, right arrow, at indexes 0, 1 and 2.
			nav.Images.Add(new Bitmap(16, 16));
			nav.Images.Add(Arrow(false));
			nav.Images.Add(Arrow(true));
			SortedList props = new SortedList();
			props.Add("FileUNC", Path.Combine(Data, "Report.tif"));
			string docType = "";
			// Both views share the same properties and the same delete-at-end list.
			frmCustomer_1 view1 = new frmCustomer_1 { ResponseXML = DocumentXML, arProperties = props, searchwords = new ArrayList(Words), _DeleteListAtEnd = deleteAtEnd, imgListNavBtn = nav };
			frmCustomer_2 view2 = new frmCustomer_2 { ResponseXML = DocumentXML, arProperties = props, searchwords = new ArrayList(Words), _DeleteListAtEnd = deleteAtEnd, imgListNavBtn = nav };

			TabControl tabs = new TabControl { Dock = DockStyle.Fill };
			foreach (Control c in new Control[] { results, new Panel(), new Panel() })
			{
				TabPage page = new TabPage(tabs.TabPages.Count == 0 ? "Results" : "Document view " + tabs.TabPages.Count);
				c.Dock = DockStyle.Fill;
				page.Controls.Add(c);
				tabs.TabPages.Add(page);
			}
			Controls.Add(tabs);
			Controls.Add(actions);
			Controls.Add(menu);
			// makeInit receives the host panel before the view's panMain is added to it.
			Panel view = (Panel)tabs.TabPages[1].Controls[0];
			view1.makeInit(ref docType, view);
			view.Controls.Add(view1.panMain);
			view = (Panel)tabs.TabPages[2].Controls[0];
			view2.makeInit(ref docType, view);
			view.Controls.Add(view2.panMain);
			// Files that the views queue in deleteAtEnd are removed when the form closes.
			FormClosed += (s, e) => { foreach (string f in deleteAtEnd) File.Delete(f); };
		}

		void AddResult(string props, bool local)
		{
			string xml = "<DOKUMENT><_g10_props>" + props + "</_g10_props><FileFormatDescription>TIFF image</FileFormatDescription><ImageCount>3</ImageCount></DOKUMENT>";
			// Newlines in the teaser become three spaces in the node text.
			Node node = new Node(Filter.Customer_Teaser_1(xml, "1", "DOKUMENT", string.Join(" ", Words)).Replace("\n", "   ")) { NodeFont = Font };
			results.Nodes.Add(node);
			// A server sends the thumbs base64-encoded in its answer; local results take them from the archive.
			string thumbs = "";
			// Three thumbs, 1.png to 3.png from folder 0\1, to match ImageCount 3.
			for (int i = 1; i <= 3; i++)
				thumbs += "<_g10_Thumb>" + Convert.ToBase64String(File.ReadAllBytes(Path.Combine(Filter.Elvavio_ArchivPath, "0", "1", i + ".png"))) + "</_g10_Thumb>";
			Filter.Customer_Node(ref node, Color.Gray, Font, new Bitmap(4, 1), 1,
				"<root><_g10_body><Results><OneResult><_g10_Thumbs>" + thumbs + "</_g10_Thumbs></OneResult></Results></_g10_body></root>", local);
		}

		void Print()
		{
			// When the plug-in returns true, it has handled printing and the host's preview is
			// skipped.
			if (Filter.PrintIt_Click(DocumentXML, 1))
				return;
			PrintEngine engine = new PrintEngine("BrameRia search: " + string.Join(" ", Words), "Page [pagenum]");
			engine.AddPrintObject(new OnePrintTextWithFont { TheText = "Results", TheFont = new Font(Font.FontFamily, 14, FontStyle.Bold) });
			engine.AddPrintObject(new OnePrintBlankLine());
			foreach (Node node in results.Nodes)
				engine.AddPrintObject(new OnePrintResult { rootnode = node });
			Image pages = Image.FromFile(Path.Combine(Data, "Report.tif"));
			for (int i = 0; i < 3; i++)
			{
				// SelectActiveFrame changes the shared image, so each of the three pages is copied
				// into its own Bitmap before the next frame is selected.
				pages.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, i);
				engine.AddPrintObject(new OnePrintImage { TheImage = new Bitmap(pages) });
			}
			engine.ShowPreview();
		}

		static Bitmap Arrow(bool right)
		{
			Bitmap b = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(b))
				g.FillPolygon(Brushes.Black, right ? new[] { new Point(5, 3), new Point(11, 8), new Point(5, 13) } : new[] { new Point(11, 3), new Point(5, 8), new Point(11, 13) });
			return b;
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new HostForm());
		}
	}
}
