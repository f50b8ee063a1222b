/*
 * Opens a read-only window that pairs each text smiley shortcut with its image. The constructor
 * fills three image lists one image at a time from index-suffixed resources, then fills a docked
 * rich text box by appending each shortcut and inserting its image right after it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrameRia.MivaBex;

namespace BrameRia.GalbeRia
{
	/// <summary>
	/// Summary description for SmileyInfo.
	/// </summary>
	public class SmileyInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imgSmileyHappy;
		private System.Windows.Forms.ImageList imgSmileyRude;
		private System.Windows.Forms.ImageList imgSmileySad;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public SmileyInfo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// the smiley images, as the image streams are not read under Mono
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SmileyInfo));
			// The happy list gets three images (indices 0 to 2), while the sad and rude lists get
			// two each. The index lookups below depend on this resource order.
			for (int i = 0; i < 3; i++)
				imgSmileyHappy.Images.Add((Image)resources.GetObject("imgSmileyHappy" + i));
			for (int i = 0; i < 2; i++)
			{
				imgSmileySad.Images.Add((Image)resources.GetObject("imgSmileySad" + i));
				imgSmileyRude.Images.Add((Image)resources.GetObject("imgSmileyRude" + i));
			}

			// The box is added to Controls and fills the form. InsertImage places each image right
			// after the text appended just before it.
			ExRichTextBox smileyBox = new ExRichTextBox();
			this.Controls.Add(smileyBox);
			smileyBox.ReadOnly = true;
			smileyBox.Dock = DockStyle.Fill;
			
			smileyBox.AppendText("\n Smileys:\n");
			smileyBox.AppendText("\n     ;-)    --> ");
			// Display order differs from list order: ";-)" uses happy index 2, while ":-)" uses
			// index 0.
			smileyBox.InsertImage(imgSmileyHappy.Images[2]);
			smileyBox.AppendText("\n     :-)    --> ");
			smileyBox.InsertImage(imgSmileyHappy.Images[0]);
			smileyBox.AppendText("\n     ,-)    --> ");
			smileyBox.InsertImage(imgSmileyHappy.Images[1]);
			smileyBox.AppendText("\n     ;-(    --> ");
			smileyBox.InsertImage(imgSmileySad.Images[0]);
			smileyBox.AppendText("\n     :-(    --> ");
			smileyBox.InsertImage(imgSmileySad.Images[1]);
			smileyBox.AppendText("\n     /ru  --> ");
			smileyBox.InsertImage(imgSmileyRude.Images[0]);
			smileyBox.AppendText("\n     /vi  --> ");
			smileyBox.InsertImage(imgSmileyRude.Images[1]);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container disposes the three image lists, since they were created with it.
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SmileyInfo));
			this.imgSmileyHappy = new System.Windows.Forms.ImageList(this.components);
			this.imgSmileyRude = new System.Windows.Forms.ImageList(this.components);
			this.imgSmileySad = new System.Windows.Forms.ImageList(this.components);
			// 
			// imgSmileyHappy
			// 
			this.imgSmileyHappy.ImageSize = new System.Drawing.Size(15, 15);
			this.imgSmileyHappy.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmileyHappy.ImageStream")));
			this.imgSmileyHappy.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imgSmileyRude
			// 
			this.imgSmileyRude.ImageSize = new System.Drawing.Size(24, 18);
			this.imgSmileyRude.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmileyRude.ImageStream")));
			this.imgSmileyRude.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imgSmileySad
			// 
			this.imgSmileySad.ImageSize = new System.Drawing.Size(15, 15);
			this.imgSmileySad.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmileySad.ImageStream")));
			this.imgSmileySad.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// SmileyInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(354, 200);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SmileyInfo";
			this.ShowInTaskbar = false;
			this.Text = "Smiley Information";
		}
		#endregion
	}
}
