using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace BrameRia.CustomerFilter
{
	public class frmCustomer_1 : System.Windows.Forms.Form
	{
		public struct PropertyEntry
		{
			public string _sName;
			public string _sContent;
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Every ODMA Frame needs an unique handle number.
		/// The host application delivers this number.
		/// </summary>
		public int HandleNummer = -1;
		/// <summary>
		/// This is our only outer panel 
		/// All quick fields are stored into this panel
		/// </summary>
		public System.Windows.Forms.Panel panMain;
		/// <summary>
		/// Images for the thumbnail navigation buttons.
		/// </summary>
		public System.Windows.Forms.ImageList imgListNavBtn;
		/// <summary>
		/// This is a quasi-privat member. Don't use it.
		/// Its used for referencing QuickField systems like lists.
		/// </summary>
		public ArrayList _DeleteListAtEnd = null;
		private int _yPos = 220;

		/// <summary>
		/// special consideration needed for those fields
		/// collect searchwords from QuickField to highlight as required.
		/// </summary>
		public ArrayList searchwords = null;
		/// <summary>
		/// The SortedList contains both labelname and label content.
		/// Needs to be sorted to display label correct.
		/// </summary>
		public SortedList arProperties;
		/// <summary>
		/// XML String based on data selection in the host application
		/// </summary>
		public string ResponseXML = null;
		/// <summary>
		/// Image Handling.
		/// </summary>
		private OOGroup.Windows.Forms.ImageButton Customer_IBtnPrevious;
		private OOGroup.Windows.Forms.ImageButton Customer_IBtnNext;
		private System.Windows.Forms.PictureBox	Customer_pbThumb = new PictureBox();
		private System.Windows.Forms.Label	Customer_ThumbLabel;
		private int CustomerImageIndex = 0;
		private int CustomerImageIndexMax = 0;
		private string	CustomerThumbFileUNC = "";
		/// <summary>
		/// Standard Designer Entry.
		/// </summary>
		public frmCustomer_1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panMain = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panMain
			// 
			this.panMain.AutoScroll = true;
			this.panMain.BackColor = System.Drawing.Color.White;
			this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMain.Location = new System.Drawing.Point(0, 0);
			this.panMain.Name = "panMain";
			this.panMain.Size = new System.Drawing.Size(448, 486);
			this.panMain.TabIndex = 0;
			// 
			// frmCustomer_1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 486);
			this.Controls.Add(this.panMain);
			this.Name = "frmCustomer_1";
			this.Text = "frmCustomer_1";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Region for all the custom stuff.
		/// Mainly set initial locations, create controls, etc.
		/// </summary>
		#region Custom
		public void makeInit(ref string DocTypeName, Panel panDynamicView)
		{
			panMain.Width = panDynamicView.Width;
			panMain.Height = panDynamicView.Height;
			XmlDocument xmlDoc = new XmlDocument();
			// No external DTDs or entities are fetched while loading.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(ResponseXML);
			XmlElement top = xmlDoc.DocumentElement;
			XmlNode xnode;
			for (int i = 1; i <= top.ChildNodes.Count; i++)
			{
				xnode = top.ChildNodes[i-1];
				// DocTypeName ends as the name of the last top-level child.
				DocTypeName = xnode.Name;
				BuildNode(xnode, 0, ref DocTypeName);
			}

			string thumbpath = "";
			string property = "";
			for (int i = 0; i <= arProperties.Count - 1; i++)
			{
				property = (string)arProperties.GetKey(i);
				// The first key equal to "fileunc" in any case wins. With none, thumbpath stays
				// empty and is still passed to the converter. arProperties must be filled by the
				// caller.
				if (property.ToLower() == "fileunc")
				{
					thumbpath = (string)arProperties.GetByIndex(i);
					break;
				}
			}
			Customer_pbThumb.Location = new Point(3, 3);
			Customer_pbThumb.Width = 180;
			Customer_pbThumb.Height = 180;
			Customer_pbThumb.Cursor = Cursors.Hand;
			Customer_pbThumb.BorderStyle = BorderStyle.None;
			Label label1 = new Label();
			try
			{
				CustomerThumbFileUNC = thumbpath;
				CustomerImageIndex = 0;
				// Without an imagecount node the buttons are null and CalcButtons throws; the
				// empty catch swallows it after the image is already set.
				Customer_pbThumb.Image = Customer_Thumb(thumbpath, CustomerImageIndex); 
				Customer_pbThumb.Refresh();
				CalcButtons();
			} 
			catch {}
			Panel pF = new Panel();
			pF.BorderStyle = BorderStyle.FixedSingle;
			pF.Location = new Point(18, 35);
			pF.Height = 184;
			pF.Width = 184;
			pF.BackColor = System.Drawing.Color.Peru;
			pF.Controls.Add(label1);
			pF.Controls.Add(Customer_pbThumb);
			// Keeps the picture above the empty label1.
			Customer_pbThumb.BringToFront();

			_yPos += 10;

			// Must follow the BuildNode loop, since BuildImageButtons creates these controls.
			panMain.Controls.Add(Customer_IBtnPrevious);
			panMain.Controls.Add(Customer_IBtnNext);
			panMain.Controls.Add(Customer_ThumbLabel);
			panMain.Controls.Add(pF);

			// Panel height is the final _yPos: after the fields it grows by 60, and by 50 more
			// when it is still shorter than panDynamicView.
			_yPos += 50;
			if (_yPos < panDynamicView.Height)
			{
				panMain.Visible = false;
				panMain.Width = panDynamicView.Width;
				_yPos += 50;
			}
			else
				panMain.Visible = true;
			panMain.Left = 0;
			panMain.Top = 0;
			panMain.Visible = true;
			panMain.Height = _yPos;
		}

		// Recursive Node builder. Function searches XML DocType data node and builds the view for display.
		private void BuildNode(XmlNode masterxnode, int deep, ref string DocTypeName)
		{
			XmlNode xnode;
			int iTab = 10;
			int iTab1 = 10;
			string strVal = "";

			for (int i = 1; i <= masterxnode.ChildNodes.Count; i++)
			{
				xnode = masterxnode.ChildNodes[i-1];
				// Internal Nodes are excluded from display.
				if (xnode.Name.ToLower() != "_g10_props")
				{
					// Each shown child advances _yPos by 214 if it is the first child, else by 24;
					// nested rows also advance it inside the recursion.
					iTab1 = 1;
					if (xnode.Name.ToLower() == "imagecount")
					{
						BuildImageButtons(xnode.InnerText);
					}
					strVal = xnode.Name;
					// Only the first child's name gets underscores replaced by spaces.
					if (i == 1)
					{
						strVal = strVal.Replace("_", " ");
					}
					// Exclude some nodes from display.
					if (xnode.Name.ToLower() != "filename" )
					{
						// Label Description shows Recordname
						System.Windows.Forms.Label labelObj = new Label();
						labelObj.Name = "Label" + i.ToString();
						labelObj.Text = strVal;
						labelObj.Tag = i;
						if (xnode.HasChildNodes == true)
							labelObj.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
						else
							labelObj.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
						// Indent is 1 + 10 per depth level, plus 210 after the first child. The
						// label stays at x=20, so only its width shrinks. Example: depth 1, second
						// child gives 221 and width 199.
						for (int j = 1; j <= deep; j++)
						{
							iTab1 += iTab;
						}
						if (i > 1)
							iTab1 += 210;
						labelObj.BackColor = System.Drawing.Color.White;
						labelObj.Location = new System.Drawing.Point(20, _yPos);
						labelObj.Width = 420 - iTab1;
						panMain.Controls.Add(labelObj);
					}
					// Exactly one child, text or a single element, shows InnerText in one
					// read-only box and isn't recursed; zero or several children recurse. A
					// filename node gets no label but still gets this box and the line advance.
					if (xnode.ChildNodes.Count == 1)
					{
						System.Windows.Forms.RichTextBox rt = new System.Windows.Forms.RichTextBox();
						rt.HideSelection = false;
						rt.Name = "rtxt" + i;
						rt.Tag = i;
						rt.BorderStyle = System.Windows.Forms.BorderStyle.None;
						// clickable Hyperlinks added to all textfields
						rt.LinkClicked += new LinkClickedEventHandler(AllRichTextControls_LinkClicked);
						rt.DetectUrls = true;
						rt.BackColor = System.Drawing.Color.White;
						string val = "";
						val = xnode.InnerText;
						rt.Text = val;
						// searchwords must be set before makeInit; doHighlighting reads its Count
						// outside its try.
						doHighlighting(rt, searchwords, true);
						// With HideSelection false the last highlighted match would stay visibly
						// selected, so the selection collapses to the start.
						rt.Select(0, 0);
						_ = rt.TextLength;
						rt.Multiline = false;
						rt.Height = 20;
						rt.Location = new System.Drawing.Point(232, _yPos);
						rt.Width = panMain.Width - 105; // as in design 
						rt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
						rt.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
						rt.ReadOnly = true;
						rt.BringToFront();
						panMain.Controls.Add(rt);
						if (strVal.ToLower() == "resheight")
						{
							// Here our fixed data display part ends and the dynamic data begins.
							// last displayed Parameter of fixed data display now is resheight 
							// all following parameters will be placed starting at _yPos = 240
							_yPos = 240;
						}
					}
					else
					{
						BuildNode(xnode, deep + 1, ref DocTypeName);
					}
					// All lines below a quickfield data label are displaced by a little space.
					if (i == 1)
						_yPos += 214;
					else
						_yPos += 24;
				}
			}
		}
		private void BuildImageButtons(string strImageCount)
		{
			// Non-numeric text throws FormatException out of makeInit, outside its try. The
			// buttons exist only if the XML has an imagecount node.
			CustomerImageIndexMax = Convert.ToInt32(strImageCount);
			this.Customer_IBtnNext = new OOGroup.Windows.Forms.ImageButton();
			this.Customer_IBtnPrevious = new OOGroup.Windows.Forms.ImageButton();
			this.Customer_ThumbLabel = new System.Windows.Forms.Label();

			// 
			// Customer_IBtnNext
			// 
			this.Customer_IBtnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Customer_IBtnNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Customer_IBtnNext.Location = new System.Drawing.Point(315, 100);
			this.Customer_IBtnNext.Name = "Customer_IBtnNext";
			this.Customer_IBtnNext.Size = new System.Drawing.Size(25, 25);
			this.Customer_IBtnNext.TabIndex = 33;
			this.Customer_IBtnNext.Click += new System.EventHandler(this.Customer_IBtnNext_Click);
			// 
			// Customer_IBtnPrevious
			// 
			this.Customer_IBtnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Customer_IBtnPrevious.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Customer_IBtnPrevious.Location = new System.Drawing.Point(270, 100);
			this.Customer_IBtnPrevious.Name = "Customer_IBtnPrevious";
			this.Customer_IBtnPrevious.Size = new System.Drawing.Size(25, 25);
			this.Customer_IBtnPrevious.TabIndex = 32;
			this.Customer_IBtnPrevious.Click += new System.EventHandler(this.Customer_IBtnPrevious_Click);
			// 
			// Customer_ThumbLabel
			// 
			this.Customer_ThumbLabel.Text = "Calculating";
			this.Customer_ThumbLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Customer_ThumbLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Customer_ThumbLabel.Location = new System.Drawing.Point(270, 130);
			this.Customer_ThumbLabel.Width = 70; // as in design 
			this.Customer_ThumbLabel.Height = 25;
			this.Customer_ThumbLabel.Name = "ThumbLabel";
			this.Customer_ThumbLabel.BackColor = System.Drawing.Color.White;
			this.Customer_ThumbLabel.ForeColor = System.Drawing.Color.Black;
			this.Customer_ThumbLabel.Visible = true;

			System.Drawing.Bitmap b1 = (System.Drawing.Bitmap)this.imgListNavBtn.Images[1];
			System.Drawing.Bitmap b2 = (System.Drawing.Bitmap)this.imgListNavBtn.Images[2];
			this.Customer_IBtnPrevious.SetImage(b1, OOGroup.Windows.Forms.ImageButton.Alignment.MiddleCenter, 2, 0, 0, 0);
			this.Customer_IBtnNext.SetImage(b2, OOGroup.Windows.Forms.ImageButton.Alignment.MiddleCenter, 2, 0, 0, 0);
			this.Customer_IBtnPrevious.Enabled = true;
			this.Customer_IBtnNext.Enabled = true;
		}

		// Handler for Next Button of any displayed thumbnail
		private void Customer_IBtnNext_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// No bounds check here; CalcButtons disabling the buttons keeps the index within 0 to
			// max-1.
			CustomerImageIndex++;
			Customer_pbThumb.Image = Customer_Thumb(CustomerThumbFileUNC, CustomerImageIndex); 
			Customer_pbThumb.Refresh();
			CalcButtons();
			this.Cursor = Cursors.Default;
		}

		// Handler for previous button of any displayed thumbnail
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
		/// Thumbnail creation of the given image via the external converter.
		/// </summary>
		private Bitmap Customer_Thumb(string FileUNC, int CustomerImageIndex)
		{
			Bitmap retimage = null;
			// GetTempFileName creates an empty .tmp file. It is deleted and its unique name reused
			// with .tif, so the converter writes a new file.
			string tmpFilename = System.IO.Path.GetTempFileName();
			if (System.IO.File.Exists(tmpFilename))
			{
				System.IO.File.Delete(tmpFilename);
			}

			// The name that has been allocated to the temp file has now to be changed for the .tif file
			tmpFilename = tmpFilename.Replace(".tmp", ".tif"); 

			// imarisconvert.exe seems to need UNC path names. Drive letters don't work in this context.
			// Program needs a temp name as well.
			string ExePath = System.Windows.Forms.Application.StartupPath + "\\Converter\\ImarisConvert\\ImarisConvert.exe";
			System.Diagnostics.Process proc=new System.Diagnostics.Process();
			proc.EnableRaisingEvents=false;
			proc.StartInfo.UseShellExecute = false;
			proc.StartInfo.FileName = ExePath;
			// The image index is zero-based, matching CalcButtons.
			proc.StartInfo.Arguments = @"-i " + "\"" + FileUNC +"\"" + " -ii " + CustomerImageIndex.ToString() + " -ts 176 -t " + "\"" + tmpFilename + "\"";
			proc.StartInfo.CreateNoWindow = true;
			proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			// A converter that fails to start is ignored. WaitForExit blocks the UI thread until
			// the converter ends; the click handlers show a wait cursor meanwhile.
			try
			{
				proc.Start();
				proc.WaitForExit();
			}
			catch (Exception)
			{
			}

			// The result stays null when no file was produced or it can't be read; the PictureBox
			// then shows nothing.
			if(File.Exists(tmpFilename))
			{
				try
				{
					retimage= new Bitmap(tmpFilename);
				}
				catch (Exception e)
				{
					Console.WriteLine("Exception " + e.Message);
				}
			}
			// A Bitmap built from a file keeps that file locked while the image lives, so this
			// delete can fail; such names are queued in _DeleteListAtEnd.
			try
			{
				System.IO.File.Delete(tmpFilename);
			}
			catch (Exception)
			{
				_DeleteListAtEnd.Add(tmpFilename);
			}
			return retimage;
		}


		// Image Buttons 
		private void CalcButtons()
		{
			// Example: with 3 images, index 0 disables Previous and shows "1 / 3"; index 2
			// disables Next and shows "3 / 3". With one image both are disabled.
			Customer_IBtnNext.Enabled = true;
			Customer_IBtnPrevious.Enabled = true;
			if (CustomerImageIndex == 0) 
				Customer_IBtnPrevious.Enabled = false;
			if (CustomerImageIndex == (CustomerImageIndexMax - 1))
				Customer_IBtnNext.Enabled = false;
			int ii = CustomerImageIndex + 1;
			Customer_ThumbLabel.Text = ii.ToString() + " / " + CustomerImageIndexMax.ToString();
		}

		// This click handler opens the link clicked in any RichTextBox control.
		private void AllRichTextControls_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			try 
			{
				// The link text is opened by the shell's default handler; failures are ignored.
				Process.Start(e.LinkText);
			} 
			catch 
			{
			}
		}
		
		/// <summary>
		/// Searchwords are highlighted with different colors in text fields 
		/// </summary>
		/// <param name="rtf">Input RTF Editfield</param>
		/// <param name="keywords">single words as entered at searchform.</param>
		/// <param name="changingColors">Every single keyword gets its own color. The number of available colors is limited to 10.</param>
		/// <returns>Returns true if any words have been highlighted</returns>
		public static bool doHighlighting(RichTextBox rtf, ArrayList keywords, bool changingColors)
		{
			bool foundHighlighting = false;
			string Text = rtf.Text.ToLower();
			int i;
			// Lowercases the caller's list in place, so searchwords itself is changed by every
			// call.
			for(i = 0; i < keywords.Count; i++)
				keywords[i] = ((String)keywords[i]).ToLower();

			Color highlightColor = Color.Yellow;
			int colorChanger = 0;
			foreach (String keyword in keywords)
			{
				// An exception drops the remaining matches of this keyword only; the next keyword
				// still runs.
				try
				{
					if (changingColors)
					{
						switch (colorChanger)
						{
							case 0 : highlightColor = Color.Yellow; break;
							case 1 : highlightColor = Color.LightGreen; break;
							case 2 : highlightColor = Color.FromArgb(255, 51, 51); break;
							case 3 : highlightColor = Color.Orange; break;
							case 4 : highlightColor = Color.Gold; break;
							case 5 : highlightColor = Color.GreenYellow; break;
							case 6 : highlightColor = Color.HotPink; break;
							case 7 : highlightColor = Color.LightBlue; break;
							case 8 : highlightColor = Color.Lime; break;
							case 9 : highlightColor = Color.MediumOrchid; break;
						}
						colorChanger++;
						// Colors cycle through ten entries, so an eleventh keyword gets yellow
						// again. With changingColors false every keyword stays yellow.
						if (colorChanger > 9)
							colorChanger = 0;

					}

					int s = 0;
					while (true)
					{
						// s holds one past the match start, so the next search begins after that
						// start, and IndexOf's -1 becomes 0 and ends the loop. Positions come from
						// the lowercased copy but select in the control's text, so they rely on
						// ToLower keeping the length.
						s = Text.IndexOf(keyword, s) + 1;
						if (s == 0)
							break;

						foundHighlighting = true;

						rtf.Select(s - 1, keyword.Length);

						StringBuilder stb = new StringBuilder();
						string sSub = rtf.SelectedRtf;
						string colortbl = null;
						int colorEntry = 0;
						// Determine the insertion location of our color entry. The current color table has to
						// be left intact!
						int brcurly2Beg = sSub.IndexOf("}}", 0);
						stb.Append(sSub.Substring(0, brcurly2Beg + 2));

						int colortblBeg;
						int colortblEnd;

						// the main color table is addressed via {\colortbl ;<sets here>;}. The reference at
						// {\colortbl2...} is to one of the following ratings:
						// {\fonttbl {\f0 <colorstr> Arial;}{\f1 Courier New;}}

						// These entries have to be located by hand, since the RichTextBox offers no
						// access to the RTF syntax.
						colortblBeg = sSub.IndexOf("{\\colortbl", brcurly2Beg);
						if (colortblBeg == -1)
						{
							// no color table entry available, create one behind the two boxes:
							stb.Append("{\\colortbl ;");
							// Setting the end to the "}}" start makes the tail below begin right
							// after "}}"; the new color becomes entry 1 behind the empty entry 0.
							colortblEnd = brcurly2Beg;
							colorEntry = 1;
						}
						else
						{
							colortblEnd = sSub.IndexOf("}", colortblBeg);
							colortblEnd -= 1;
							colortbl = sSub.Substring(brcurly2Beg + 2, colortblEnd - (brcurly2Beg + 1));
							// search for the number of remaining ;'s
							for (int i2 = 1; i2 < colortbl.Length; i2++)
								if (colortbl.Substring(i2, 1) == ";")
									colorEntry++;
							stb.Append(colortbl);
						}

						stb.Append("\\red" + highlightColor.R.ToString().Trim());
						stb.Append("\\green" + highlightColor.G.ToString().Trim());
						stb.Append("\\blue" + highlightColor.B.ToString().Trim());
						stb.Append(";");
						stb.Append("}"); // end of colortbl

						stb.Append("\\highlight" + colorEntry.ToString().Trim());

						colortbl = sSub.Substring(colortblEnd + 2, sSub.Length - colortblEnd - 2);

						int srch = 0;
						int hlStart;
						int hlEnd;
						while ((true))
						{
							// Existing \highlight words in the tail are dropped so the new one
							// applies; the word, its digits and one delimiting space are skipped.
							hlStart = colortbl.IndexOf("\\highlight", srch);
							if (hlStart == -1)
							{
								stb.Append(colortbl.Substring(srch, colortbl.Length - srch));
								break;
							}
							hlEnd = hlStart + 9;
							do
							{
								hlEnd = hlEnd + 1;
								if (colortbl.Substring(hlEnd + 1, 1) == " ")
								{
									hlEnd = hlEnd + 1;
									break;
								}

							} while ("0123456789".IndexOf(colortbl.Substring(hlEnd + 1, 1), 1) > 0);
							stb.Append(colortbl.Substring(srch, hlStart - srch));
							srch = hlEnd + 1;
						}
						rtf.SelectedRtf = stb.ToString();
					}
				}
				catch
				{

				}

			}
			return foundHighlighting;
		}
		#endregion 
	}
}
