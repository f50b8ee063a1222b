using System.Drawing;
using System.Windows.Forms;

namespace BrameRia.ZalreVel
{
	// The live update progress window: the file being fetched, the file count and two progress bars (files, bytes).
	public class DownloadMessage : Form
	{
		public Label lblInfo = new Label { Bounds = new Rectangle(10, 10, 360, 75) };
		public Label lblCounter = new Label { Bounds = new Rectangle(10, 90, 360, 18) };
		public ProgressBar progressBar1 = new ProgressBar { Bounds = new Rectangle(10, 110, 360, 18) };
		public ProgressBar progressBar2 = new ProgressBar { Bounds = new Rectangle(10, 135, 360, 18), Visible = false };

		public DownloadMessage()
		{
			Text = "LiveUpdate";
			ClientSize = new Size(380, 165);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.AddRange(new Control[] { lblInfo, lblCounter, progressBar1, progressBar2 });
		}
	}
}
