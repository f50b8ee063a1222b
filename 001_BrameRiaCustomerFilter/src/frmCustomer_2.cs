/*
 * Builds a read-only detail view from an XML response and steps through preview images of one
 * file, then supplies the printing classes. makeInit walks the XML once. BuildNode adds stacked
 * name/value rows to panContent, with search words highlighted in the values. An "imagecount" node
 * sets how many images can be browsed. The browsed file's path comes from the "fileunc" entry of
 * arProperties. Each preview is made by running an external converter into a temp TIFF and loading
 * it. PrintEngine paginates the PrintElements that each added IPrintable fills through its Print
 * method.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml ;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Crownwood.DotNetMagic.Controls ;
using Crownwood.DotNetMagic.Docking ;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Collections.Generic;

using MMReader;

namespace BrameRia.CustomerFilter
{
	/// <summary>
	/// Summary description for frmCustomer_2.
	/// </summary>
	public class frmCustomer_2 : System.Windows.Forms.Form
	{
		public int HandleNummer = -1;
		public System.Windows.Forms.Panel panMain;
		private System.Windows.Forms.Panel panTop;
		private System.Windows.Forms.Panel panThumb;
		private System.Windows.Forms.Panel panBottom;
		private System.Windows.Forms.Label lblType;
		/// <summary>
		/// Must hold at least three images, because BuildImageButtons reads indices 1 and 2.
		/// </summary>
		public System.Windows.Forms.ImageList imgListNavBtn;
		/// <summary>
		/// Collects temp TIFF paths that could not be deleted right away; it must be created before
		/// the first preview is loaded, since Customer_Thumb adds to it from a catch block.
		/// </summary>
		public System.Collections.ArrayList _DeleteListAtEnd;
		/// <summary>
		/// doHighlighting lowercases these entries in place, so after makeInit they no longer keep
		/// their original case.
		/// </summary>
		public System.Collections.ArrayList searchwords;
		/// <summary>
		/// Read by makeInit for the first key equal to "fileunc" in any letter case; it must be
		/// non-null, because that lookup runs outside the try block.
		/// </summary>
		public SortedList arProperties;
		/// <summary>
		/// Must hold well-formed XML before makeInit is called, or LoadXml throws back to the
		/// caller.
		/// </summary>
		public string ResponseXML;

		/// <summary>
		/// Customer thumbs frmCustomer function
		/// </summary>
		
		private OOGroup.Windows.Forms.ImageButton Customer_IBtnNext;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panBorder;
		private System.Windows.Forms.PictureBox Customer_pbThumb;
		private System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.Label Customer_ThumbLabel;
		private System.Windows.Forms.Panel panContent;
		/// <summary>
		/// Zero-based index of the image shown; the buttons change it by one and CalcButtons keeps
		/// them inside 0..CustomerImageIndexMax-1.
		/// </summary>
		private int CustomerImageIndex = 0;
		private int CustomerImageIndexMax = 0;
		private OOGroup.Windows.Forms.ImageButton Customer_IBtnPrevious;
		private string CustomerThumbFileUNC = "";
		/// <summary>
		/// Vertical position for the next row, shared by every BuildNode level so nested rows stack
		/// below each other; it is not reset, so a second makeInit call continues below the first.
		/// </summary>
		private int _yPos = 5;
	
		private System.ComponentModel.Container components = null;

		public frmCustomer_2()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.panMain = new System.Windows.Forms.Panel();
			this.panContent = new System.Windows.Forms.Panel();
			this.panThumb = new System.Windows.Forms.Panel();
			this.Customer_ThumbLabel = new System.Windows.Forms.Label();
			this.panBorder = new System.Windows.Forms.Panel();
			this.Customer_pbThumb = new System.Windows.Forms.PictureBox();
			this.lblLoading = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.Customer_IBtnNext = new OOGroup.Windows.Forms.ImageButton();
			this.Customer_IBtnPrevious = new OOGroup.Windows.Forms.ImageButton();
			this.panTop = new System.Windows.Forms.Panel();
			this.lblType = new System.Windows.Forms.Label();
			this.panBottom = new System.Windows.Forms.Panel();
			this.panMain.SuspendLayout();
			this.panThumb.SuspendLayout();
			this.panBorder.SuspendLayout();
			this.panTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// panMain
			// 
			this.panMain.BackColor = System.Drawing.Color.White;
			this.panMain.Controls.Add(this.panContent);
			this.panMain.Controls.Add(this.panThumb);
			this.panMain.Controls.Add(this.panTop);
			this.panMain.Controls.Add(this.panBottom);
			this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMain.Location = new System.Drawing.Point(0, 0);
			this.panMain.Name = "panMain";
			this.panMain.Size = new System.Drawing.Size(464, 518);
			this.panMain.TabIndex = 0;
			// 
			// panContent
			// 
			this.panContent.AutoScroll = true;
			this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panContent.Location = new System.Drawing.Point(0, 216);
			this.panContent.Name = "panContent";
			this.panContent.Size = new System.Drawing.Size(464, 278);
			this.panContent.TabIndex = 4;
			// 
			// panThumb
			// 
			this.panThumb.Controls.Add(this.Customer_ThumbLabel);
			this.panThumb.Controls.Add(this.panBorder);
			this.panThumb.Controls.Add(this.panel1);
			this.panThumb.Controls.Add(this.Customer_IBtnNext);
			this.panThumb.Controls.Add(this.Customer_IBtnPrevious);
			this.panThumb.Dock = System.Windows.Forms.DockStyle.Top;
			this.panThumb.Location = new System.Drawing.Point(0, 32);
			this.panThumb.Name = "panThumb";
			this.panThumb.Size = new System.Drawing.Size(464, 184);
			this.panThumb.TabIndex = 1;
			// 
			// Customer_ThumbLabel
			// 
			this.Customer_ThumbLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.Customer_ThumbLabel.Location = new System.Drawing.Point(304, 72);
			this.Customer_ThumbLabel.Name = "Customer_ThumbLabel";
			this.Customer_ThumbLabel.Size = new System.Drawing.Size(72, 24);
			this.Customer_ThumbLabel.TabIndex = 38;
			this.Customer_ThumbLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panBorder
			// 
			this.panBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panBorder.Controls.Add(this.Customer_pbThumb);
			this.panBorder.Controls.Add(this.lblLoading);
			this.panBorder.Dock = System.Windows.Forms.DockStyle.Left;
			this.panBorder.Location = new System.Drawing.Point(16, 0);
			this.panBorder.Name = "panBorder";
			this.panBorder.Size = new System.Drawing.Size(184, 184);
			this.panBorder.TabIndex = 37;
			// 
			// Customer_pbThumb
			// 
			this.Customer_pbThumb.Location = new System.Drawing.Point(2, 2);
			this.Customer_pbThumb.Name = "Customer_pbThumb";
			this.Customer_pbThumb.Size = new System.Drawing.Size(180, 180);
			this.Customer_pbThumb.TabIndex = 1;
			this.Customer_pbThumb.TabStop = false;
			this.Customer_pbThumb.Visible = false;
			// 
			// lblLoading
			// 
			this.lblLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblLoading.Location = new System.Drawing.Point(40, 80);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(112, 32);
			this.lblLoading.TabIndex = 0;
			this.lblLoading.Text = "Calculating...";
			this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(16, 184);
			this.panel1.TabIndex = 36;
			// 
			// Customer_IBtnNext
			// 
			this.Customer_IBtnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Customer_IBtnNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Customer_IBtnNext.Location = new System.Drawing.Point(347, 40);
			this.Customer_IBtnNext.Name = "Customer_IBtnNext";
			this.Customer_IBtnNext.Size = new System.Drawing.Size(25, 25);
			this.Customer_IBtnNext.TabIndex = 35;
			this.Customer_IBtnNext.Click += new System.EventHandler(this.Customer_IBtnNext_Click);
			// 
			// Customer_IBtnPrevious
			// 
			this.Customer_IBtnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Customer_IBtnPrevious.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Customer_IBtnPrevious.Location = new System.Drawing.Point(304, 40);
			this.Customer_IBtnPrevious.Name = "Customer_IBtnPrevious";
			this.Customer_IBtnPrevious.Size = new System.Drawing.Size(25, 25);
			this.Customer_IBtnPrevious.TabIndex = 34;
			this.Customer_IBtnPrevious.Click += new System.EventHandler(this.Customer_IBtnPrevious_Click);
			// 
			// panTop
			// 
			this.panTop.Controls.Add(this.lblType);
			this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panTop.Location = new System.Drawing.Point(0, 0);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(464, 32);
			this.panTop.TabIndex = 0;
			// 
			// lblType
			// 
			this.lblType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblType.Location = new System.Drawing.Point(16, 9);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(272, 16);
			this.lblType.TabIndex = 0;
			// 
			// panBottom
			// 
			this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBottom.Location = new System.Drawing.Point(0, 494);
			this.panBottom.Name = "panBottom";
			this.panBottom.Size = new System.Drawing.Size(464, 24);
			this.panBottom.TabIndex = 3;
			// 
			// frmCustomer_2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 518);
			this.Controls.Add(this.panMain);
			this.Name = "frmCustomer_2";
			this.Text = "frmCustomer_2";
			this.panMain.ResumeLayout(false);
			this.panThumb.ResumeLayout(false);
			this.panBorder.ResumeLayout(false);
			this.panTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Function for Dynamic Cutomer thumbs.
		/// </summary>
		/// <param name="DocTypeName"></param>
		/// <param name="panDynamicView"></param>
		public void makeInit(ref string DocTypeName, System.Windows.Forms.Panel panDynamicView)
		{
			// After the loop, DocTypeName holds the name of the document element's last child, and
			// lblType shows that name with underscores as spaces.
			XmlDocument document = new XmlDocument();
			document.LoadXml(ResponseXML);
			XmlElement docElement = document.DocumentElement;
			XmlNode masterNode;

			// Only loop for the dummy mastertagname
			// in the xml object we the sharedfilter is wrapped in a this node
			// i.e. in doc: the "DOKUMENT"
			for (int i = 0; i < docElement.ChildNodes.Count; i++)
			{
				masterNode = docElement.ChildNodes[i];
				DocTypeName = masterNode.Name;
				lblType.Text = DocTypeName.Replace('_',' ');
				//Go into the sub nodes
				BuildNode(masterNode, 0, ref DocTypeName);
			}// end all nodes


			string keypath = "";
			// Takes the first matching key; if none matches, the path stays "" and Customer_Thumb
			// reports "File not found.".
			for (int x = 0; x <= arProperties.Count - 1; x++)
			{
				keypath = (string)arProperties.GetKey(x);
				if (keypath.ToLower() == "fileunc")
				{
					CustomerThumbFileUNC = (string)arProperties.GetByIndex(x);
					break;
				}
			}
			try
			{
				CustomerImageIndex = 0;
				lblLoading.Text = "Calculating ...";
				lblLoading.Refresh();
				// Lets the "Calculating ..." text paint before the blocking converter call below.
				Application.DoEvents();
				Customer_pbThumb.Image = Customer_Thumb(CustomerThumbFileUNC, CustomerImageIndex);
				// A null image means the file was missing or no TIFF was produced; the picture box
				// stays hidden so lblLoading's message stays visible.
				if (Customer_pbThumb.Image == null)
					Customer_pbThumb.Visible = false;
				else
				{
					Customer_pbThumb.Refresh();
					Customer_pbThumb.Visible = true;
					Customer_pbThumb.BringToFront();
				}
				CalcButtons();

			}
			catch
			{ }
		}

		/*
		 * Builds the Xml-Tags
		 */
		private void BuildNode(XmlNode masterxnode, int deep , ref string DocTypeName) 
		{
			// Recursive: each child becomes one 24-pixel row, and deeper levels call back into
			// this method with deep+1.
			XmlNode xnod;
			int SpacingTagName = 10;
			int SpacingTagValue = 10;
			string node_name = "";
			
			// loop through nodes 
			for (int i = 0; i < masterxnode.ChildNodes.Count; i++) 
			{
				xnod = masterxnode.ChildNodes[i];
				// Children named "_g10_props" get no row and do not move _yPos.
				if (xnod.Name.ToLower() == "_g10_props")
					continue;

				SpacingTagValue = 1;
				// The "imagecount" node is still shown as a row; its text must parse as an
				// integer, or Convert throws.
				if (xnod.Name.ToLower() == "imagecount")
				{
					BuildImageButtons(xnod.InnerText);
				}

				//	TagName
				node_name = xnod.Name;
				Label label = new Label();
				label.Name = "Label" + i.ToString();;
				label.Text = node_name;
				label.Tag = i;
				if (xnod.HasChildNodes == true)
				{
					// bold all tag-names where values exists
					label.Font = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);
				}
				else
				{
					// regular font for all tag-names where values are missing
					label.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point);		
				}
				// Label width shrinks with depth and position, for example deep 1, i 2 gives
				// 1+10+210=221, so width 420-221=199; deep 0, i 0 gives width 419.
				SpacingTagValue = SpacingTagValue + (SpacingTagName * deep);
				if ( i > 0)
					SpacingTagValue = SpacingTagValue + 210;
				
				label.BackColor = Color.White;
				label.Location = new Point(20, _yPos);
				label.Width = 420 - SpacingTagValue;
				panContent.Controls.Add(label);
				// Exactly one child (normally the text node) makes a value box at x=232. Otherwise
				// the node recurses; with zero children that recursion adds nothing and the row
				// keeps only its bold-free label.
				if (xnod.ChildNodes.Count == 1)
				{
					// TagValue
					RichTextBox richtext = new RichTextBox();
					richtext.HideSelection = false;
					richtext.Name = "rtxt" + i.ToString();
					richtext.Tag = i;
					richtext.BorderStyle = BorderStyle.None;
					// Clicks are passed to AllRichTextControls_LinkClicked, which opens only web
					// and mail links.
					richtext.LinkClicked += new LinkClickedEventHandler(this.AllRichTextControls_LinkClicked);
					richtext.DetectUrls = true;

					richtext.BackColor = Color.White;

					string nodeText = "";
					nodeText = xnod.InnerText;
					richtext.Text = nodeText;
					
					// do words hilight
					doHighlighting(richtext,searchwords, true); 
					// Clears the selection left by the last highlight; with HideSelection false it
					// would otherwise stay visibly selected.
					richtext.Select(0,0);
					richtext.Multiline = false;
					richtext.Height = 20;
					richtext.Location = new Point(232, _yPos);
					richtext.Width = this.panMain.Width - 105;
					richtext.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					richtext.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point);
					richtext.ReadOnly = true;
					richtext.BringToFront();
					panContent.Controls.Add(richtext);
				}
				else
				{
					BuildNode(xnod, deep + 1, ref DocTypeName);
				}

				// Added after any recursion, so a parent with two leaf children advances _yPos by
				// 24 for each child plus 24 for itself.
				_yPos = _yPos + 24;
			} 
		}


		/// <summary>
		/// Sets the image count and arms both navigation buttons; CalcButtons later disables
		/// whichever end is reached.
		/// </summary>
		private void BuildImageButtons(string strImageCount)
		{
			CustomerImageIndexMax = Convert.ToInt32(strImageCount);

			Bitmap leftImage = (Bitmap)imgListNavBtn.Images[1];
			Bitmap rightImage = (Bitmap)imgListNavBtn.Images[2];

			Customer_IBtnPrevious.SetImage(leftImage,
				OOGroup.Windows.Forms.ImageButton.Alignment.BottomCenter,
				2, 0, 0, 0);

			Customer_IBtnNext.SetImage(rightImage,
				OOGroup.Windows.Forms.ImageButton.Alignment.BottomCenter,
				2, 0, 0, 0);
			
			Customer_IBtnPrevious.Enabled = true;
			Customer_IBtnNext.Enabled = true;
		}
	
		/// <summary>
		/// No bounds check here; it relies on CalcButtons having disabled Next at the last index.
		/// </summary>
		private void Customer_IBtnNext_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			CustomerImageIndex++;
			Customer_pbThumb.Image = Customer_Thumb(CustomerThumbFileUNC, CustomerImageIndex);
			Customer_pbThumb.Refresh();
			CalcButtons();
			this.Cursor = Cursors.Default;
		}

		private void Customer_IBtnPrevious_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			CustomerImageIndex--;
			Customer_pbThumb.Image = Customer_Thumb(CustomerThumbFileUNC, CustomerImageIndex);
			Customer_pbThumb.Refresh();
			CalcButtons();
			this.Cursor = Cursors.Default;
		}
		
		/// <summary>
		/// Returns the preview for one image index of FileUNC, or null; the parameter hides the
		/// field of the same name.
		/// </summary>
		private Bitmap Customer_Thumb(string FileUNC ,int CustomerImageIndex)
		{

			Bitmap retVal = null;
			
			if (File.Exists(FileUNC) == false)
			{
				lblLoading.Text = "File not found.";
				return retVal;
			}
			
			// create temp filename
			string strTempTiff = Path.GetTempFileName();
			
			// GetTempFileName has already created an empty .tmp file, which is removed before the
			// name is reused with a .tif ending.
			if (File.Exists(strTempTiff))
			{
				File.Delete(strTempTiff);
			}
			
			// rename tmp - 2 - tif
			strTempTiff = strTempTiff.Replace(".tmp", ".tif");
			
			// create ProgramPath
			string ProgramPath = Application.StartupPath + 
				"\\Converter\\ImarisConvert\\ImarisConvert.exe";
			
			// exec ImarisConvert (GS-2-T converter)
			Process p = new Process();
			p.EnableRaisingEvents = false;
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.FileName = ProgramPath;
			// Passes the source path, the image index, the value 176 and the output path; both
			// paths are quoted so spaces survive.
			p.StartInfo.Arguments="-i \""+FileUNC+ "\" -ii " + CustomerImageIndex.ToString() + " -ts 176 -t \"" + strTempTiff + "\"";
			p.StartInfo.CreateNoWindow = true;
			p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
			
			try
			{
				p.Start(  );	
				// Blocks the UI thread until the converter exits.
				p.WaitForExit();
			}
			catch(Exception err)
			{
				// A failed start is only logged; the existence check below then finds no output
				// and null is returned.
				Console.WriteLine("ImarisConvert.exe exception: "+ err.Message);
			}
			
			// check if thumb-tiff exists
			if (File.Exists(strTempTiff))
			{
				try
				{
					// A Bitmap made from a file keeps that file locked while the Bitmap lives, so
					// the delete below fails for a loaded preview and the path goes to
					// _DeleteListAtEnd.
					retVal = new Bitmap(strTempTiff);
				}
				catch (Exception err)
				{
					Console.WriteLine("Exception " + err.Message);
				}
			}
			
			// delete file
			try
			{
				File.Delete(strTempTiff);
			}
			catch
			{
				// collect paths for deletion on destruction
				_DeleteListAtEnd.Add(strTempTiff);
			}
			return retVal;
		}
		/// <summary>
		/// With CustomerImageIndexMax 3, index 0 disables Previous and shows "1 / 3", and index 2
		/// disables Next and shows "3 / 3"; with a maximum of 1 both are disabled.
		/// </summary>
		private void CalcButtons()
		{
			// modify the buttons
			Customer_IBtnNext.Enabled = true;
			Customer_IBtnPrevious.Enabled = true;
			if (CustomerImageIndex == 0)
			{
				Customer_IBtnPrevious.Enabled = false;
			}
			if (CustomerImageIndex == (CustomerImageIndexMax - 1))
			{
				Customer_IBtnNext.Enabled = false;
			}
			int nr = CustomerImageIndex + 1 ;
			try
			{
				Customer_ThumbLabel.Text = nr.ToString() + " / " +  CustomerImageIndexMax.ToString();	
			}
			catch
			{}
		}
	
		private void AllRichTextControls_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				if (IsWebLink(e.LinkText))
					Process.Start(e.LinkText);
			}
			catch
			{ }
		}

		/// <summary>
		/// Only absolute http, https, ftp and mailto URIs pass, so links such as file: paths
		/// detected by the box are not started.
		/// </summary>
		private static bool IsWebLink(string linkText)
		{
			Uri uri;
			if (!Uri.TryCreate(linkText, UriKind.Absolute, out uri))
				return false;
			return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps
				|| uri.Scheme == Uri.UriSchemeFtp || uri.Scheme == Uri.UriSchemeMailto;
		}

		/*
		 * Highlighting-Functions; from RichTextBoxExtent
		 */
		/// <summary>
		/// Highlights words in a RichTextBox
		/// </summary>
		/// <param name="rtf">The RichTextBox</param>
		/// <param name="keywords">Keywords to find and highlight</param>
		/// <param name="changingColors">Automatically change colors?</param>
		public static bool doHighlighting(  RichTextBox rtf, 
			System.Collections.ArrayList keywords, 
			bool changingColors )
		{
			
			// Returns true if there if one of the
			// keywords in the list is found
			bool found = false;
			
			// Matches are found in this lowercased copy; only formatting changes later, so its
			// positions stay valid for rtf.
			string searchin = rtf.Text.ToLower();
			
			
			
			for ( int i = 0;
				i < keywords.Count;
				i++ )
			{ 
				// Mutates the caller's list, so the lowercase form persists after the call.
				keywords[i] = ((string)keywords[i]).ToLower(); 
			} 
			
			// Find all words and highlight them...
			Color color = Color.Yellow;
			// Cycles through ten colours, one per keyword: the eleventh keyword is yellow again;
			// without changingColors every keyword stays yellow.
			int ouColor = 0;
			
			foreach ( string whatToFind in keywords )
			{ 
				try
				{
					// find highlighting  color
					if ( changingColors )
					{
						switch (ouColor)
						{
							case 0:
								color = Color.Yellow;
								break;
							case 1:
								color = Color.LightGreen;
								break;
							case 2:
								color = Color.FromArgb(255, 51 , 51);
								break; 
							case 3:
								color = Color.Orange;
								break;
							case 4:
								color = Color.Gold;
								break;		
							case 5:
								color = Color.GreenYellow;
								break;
							case 6:
								color = Color.HotPink;
								break;
							case 7:
								color = Color.LightBlue;
								break;
							case 8:
								color = Color.Lime;
								break;
							case 9:
								color = Color.MediumOrchid;
								break;
						}
						ouColor = ouColor + 1;
						
						if (ouColor > 9)
						{
							ouColor = 0 ; 
						}
					}//end color selector
					
					// search keyword in ricktextbox
					int pos = 0;
					// The next search starts one past the last match, so overlapping hits are
					// found: "aa" in "aaa" matches at 0 and 1. An empty keyword advances one step
					// per round until IndexOf throws past the end, which ends that keyword through
					// the catch.
					while ( true )
					{ 
						// find starting position
						pos = searchin.IndexOf(whatToFind, pos) + 1;
						
						if( pos == 0 )
						{ 
							break;
						} 

						found = true;
						// Rewrites the RTF of the selected match: the header up to the first "}}"
						// is kept, a colour table entry is added, and the text follows with a new
						// \highlight tag.
						rtf.Select( pos - 1, whatToFind.Length );

						// Rich text box reading and formatter
						StringBuilder sb = new StringBuilder();
						
						//Append text + RTF control data
						string rtfText = rtf.SelectedRtf;
						
						// get string after colour
						string colortblStr = null;
						
						// hightlighting no
						int ho = 0 ; 

						// find first occonurence of } and then }
						int mainIndy = rtfText.IndexOf("}}", 0);
						sb.Append(rtfText.Substring(0, mainIndy +2));

						int end;
						
						// find colortag
						int colortblIndex = rtfText.IndexOf("{\\colortbl",mainIndy);
						// Without a colour table a new one is opened with its empty auto entry, so
						// the new colour is index 1.
						if( colortblIndex == -1 )
						{
							sb.Append("{\\colortbl ;");

							// calculate endpos to insert new color highlighting TAG ;)))
							end = mainIndy;
							ho =1 ; 
						}
						else
						{
							
							// find end of colortag
							end = rtfText.IndexOf("}",colortblIndex);
							
							// write pos to write into the color tag data {;} 
							end = end - 1;					
							
							// find colortag terminator ";}" substr , count it
							colortblStr = rtfText.Substring( mainIndy+2 , end-mainIndy-1 );

							// count where to write 
							for (int i = 1 ; i < colortblStr.Length; i++)
							{
								if (colortblStr.Substring(i,1) == ";")
								{
									ho = ho + 1 ; 
								}
							}
							
							sb.Append(colortblStr);

						} 

						sb.Append("\\red" + color.R.ToString().Trim());
						sb.Append("\\green" + color.G.ToString().Trim());
						sb.Append("\\blue" + color.B.ToString().Trim());
						sb.Append(";");
						sb.Append("}");
						sb.Append("\\highlight" + ho.ToString().Trim());

						// The text after the colour table's closing brace; in the no-table case
						// end equals mainIndy, so this starts right after "}}".
						colortblStr = rtfText.Substring( end+2, rtfText.Length - end-2); 
			
						// Go thru find all "\highlight"
						int n = 0 ; 
						// Strips existing \highlight tags so only the new one applies: with
						// "\highlight12 x", numEnd walks from the final 't' past "12" and the
						// space, and copying resumes at "x".
						while (true)
						{
							int loc = colortblStr.IndexOf("\\highlight",n);
							if (loc == -1)
							{
								sb.Append(colortblStr.Substring(n,colortblStr.Length-n));
								break;
							}
							
							int numEnd = loc + 9; 
							// find color number
							do
							{					
								numEnd++;
								if(colortblStr.Substring(numEnd+1,1) == " ")
								{
									numEnd++;
									break;
								}
								
							}while ("0123456789".IndexOf( colortblStr.Substring(numEnd+1,1), 1 ) > 0);
							
							sb.Append( colortblStr.Substring(n,loc-n));
							n = numEnd + 1;
						}

						string st = sb.ToString();
						
						rtf.SelectedRtf = st;
						
					} // end while
					
					
				} 
				catch
				{
				}
				
			} // end foreach
			
			// Any failure for one keyword is swallowed and the next keyword is tried; found stays
			// true if any keyword matched earlier.
			return found;
		}//doHighlighting()
	}

	// PrintEngine
	public class PrintEngine : System.Drawing.Printing.PrintDocument
	{
		/// <summary>
		/// IPrintable objects in the order added; OnBeginPrint turns each into one PrintElement per
		/// print run.
		/// </summary>
		ArrayList _printObjects = new ArrayList();
		ArrayList _printElements;
		public PrintElement Header;
		public PrintElement Footer;
		public Font PrintFont = new Font("Arial", 10.0f);
		public	Brush PrintBrush = Brushes.Black;

		/// <summary>
		/// Index of the next element to draw; it carries over between OnPrintPage calls so each
		/// page continues where the last stopped.
		/// </summary>
		int _printIndex = 0;
		int _pageNum = 0;

		/// <summary>
		/// The header is text, rule, blank line and the footer is blank line, rule, text, so the
		/// rules face the page body.
		/// </summary>
		public PrintEngine(string headertext, string footertext)
		{
			Header = new PrintElement(null);
			Header.AddText(headertext);
			Header.AddHorizontalRule();
			Header.AddBlankLine();
			Footer = new PrintElement(null);
			Footer.AddBlankLine();
			Footer.AddHorizontalRule();
			Footer.AddText(footertext);
		}

		public void AddPrintObject(IPrintable printObject)
		{
			_printObjects.Add(printObject);
		}

		// Allow user to preview printing job
		public void ShowPreview()
		{
			PrintPreviewDialog dlg = new PrintPreviewDialog();
			dlg.Document = this;
			dlg.ShowDialog();
		}
		
		public void ShowPageSettings()
		{
			PageSetupDialog dlg = new PageSetupDialog();
			System.Drawing.Printing.PageSettings S = this.DefaultPageSettings;

			// The dialog edits the current DefaultPageSettings, which are assigned back only on
			// OK.
			dlg.PageSettings = S;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this.DefaultPageSettings = dlg.PageSettings;
			}
		}

		// Show Print dialog
		public void ShowPrintDialog()
		{
			PrintDialog dlg = new PrintDialog();
			dlg.PrinterSettings = this.PrinterSettings;
			// Need to hook up PrintDocument object so that
			// we get the PrintPage event during printing
			dlg.Document = this;
			
			// Cancel leaves the printer settings unchanged and prints nothing.
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this.PrinterSettings = dlg.PrinterSettings;
				// Print the document
				this.Print();
			}						
		}		
		
		/// <summary>
		/// Resets the page and element counters and rebuilds the elements, so printing after a
		/// preview starts again from the first page.
		/// </summary>
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			_printElements = new ArrayList();
			_pageNum = 0;
			_printIndex = 0;			

			// Loop through IPrintable objects & allow each object to
			// "add itself" to the printer's PrintElements collection
			foreach(IPrintable printObject in _printObjects)
			{
				PrintElement element = new PrintElement(printObject);
				_printElements.Add(element);
				printObject.Print(element);
			}            
		}
		
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			_pageNum++;

			// Draw Header & Footer
			float printPos;

			// Draw header
			printPos = Header.CalculateHeight(this, e.Graphics);
			// The header is drawn at the top margin and its height offsets the body; the footer is
			// drawn so its bottom meets the bottom margin.
			Header.Draw(
				this, e.MarginBounds.Top, e.Graphics, e.MarginBounds);

			// Draw Footer
			float footerHeight = Footer.CalculateHeight(this, e.Graphics);
			Footer.Draw(
				this, e.MarginBounds.Bottom - footerHeight, 
				e.Graphics, e.MarginBounds);

			// Setup page display area that is NOT inclusive of
			// the header or footer
			Rectangle rectPageText = new Rectangle(
				e.MarginBounds.Left,
				(int) (e.MarginBounds.Top + printPos),
				e.MarginBounds.Width, 
				(int) (e.MarginBounds.Height - footerHeight - printPos));

			// Draw the page
			printPos = rectPageText.Top;
			bool bMorePages = false;
			int pageItems = 0;

			while (_printIndex < _printElements.Count)
			{
				PrintElement element = (PrintElement) _printElements[_printIndex];

				// Get height of element
				float elemHeight = element.CalculateHeight(this, e.Graphics);

				// Make sure there's room on page
				if (printPos + elemHeight > rectPageText.Bottom && pageItems != 0)
				{
					// No room on page, print page & wait for next page
					bMorePages = true;
					break;
				}

				// Draw the element
				element.Draw(this, printPos, e.Graphics, rectPageText);
				printPos += elemHeight;

				// Move to next element
				_printIndex++;
				pageItems++;
			}

			// Tell printer controller whether or not there are more pages to
			// print
			e.HasMorePages = bMorePages;
		}

		// Given a string with replaceable tags (in the form [tagname]), this
		// method will replace the tags will relevant values
		public string ReplaceTokens(string buf)
		{
			// Replace page number token
			buf = buf.Replace("[pagenum]", _pageNum.ToString());

			return buf;
		}
	}

	/// <summary>
	/// Summary description for OnePrintResult.
	/// </summary>
	public class OnePrintResult : IPrintable
	{

		/// <summary>
		/// Prints this node and its direct children indented by 15; grandchildren are not printed.
		/// </summary>
		public Node rootnode;
		public bool withThumbs = true; // default is with thumbs

		public OnePrintResult()
		{
		}

		#region IPrintable Members

		/// <summary>
		/// withThumbs picks which PrintElement method adds each node; either way one blank line
		/// separates this result from the next.
		/// </summary>
		public void Print(PrintElement element)
		{
			if (withThumbs)
			{
				// Add Root
				element.AddNodeWithImage(rootnode,0);
				// Add Child
				foreach(Node child in rootnode.Nodes)
				{
					element.AddNodeWithImage(child,15);
				}
			}
			else 
			{
				// Add Root
				element.AddNodeWithImageWOThumb(rootnode,0);
				// Add Child
				foreach(Node child in rootnode.Nodes)
				{
					element.AddNodeWithImageWOThumb(child,15);
				}
			}
			// Add space between results
			element.AddBlankLine();
		}
		#endregion
	}

	/// <summary>
	/// Summary description for OnePrintBoldNode.
	/// </summary>
	public class OnePrintBoldNode : IPrintable
	{

		public Node node;

		#region IPrintable Members

		public void Print(PrintElement element)
		{

			// Uses the node's font family at a fixed 12-point bold, whatever the node's own size
			// and style.
			element.AddTextWithFont(node.Text,
					new Font(node.NodeFont.FontFamily,12,FontStyle.Bold));
			element.AddBlankLine();
		}


		#endregion
	}


	/// <summary>
	/// Summary description for OnePrintBlankLine.
	/// </summary>
	public class OnePrintBlankLine : IPrintable
	{
		public OnePrintBlankLine()
		{
		}

		#region IPrintable Members

		public void Print(PrintElement element)
		{
			element.AddBlankLine();
		}

		#endregion
	}

	/// <summary>
	/// Summary description for OnePrintTextWithFont.
	/// </summary>
	public class OnePrintTextWithFont : IPrintable
	{
		public string TheText;
		public Font TheFont;

		#region IPrintable Members

		public void Print(PrintElement element)
		{

			element.AddTextWithFont(TheText,TheFont);
		}


		#endregion
	}

	/// <summary>
	/// Summary description for OnePrintImage.
	/// </summary>
	public class OnePrintImage : IPrintable
	{
	
		public Image TheImage;

		#region IPrintable Members

		public void Print(PrintElement element)
		{
			// The image is followed by a blank line as spacing before the next printed object.
			element.AddImage(TheImage);
			element.AddBlankLine();
		}

		#endregion

	}


}
