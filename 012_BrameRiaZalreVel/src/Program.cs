using System;
using System.IO;
using System.Windows.Forms;
using BrameRia.MivaBex;
using BrameRia.ZalreVel.SearchDlg;
using Data_Search_Technologies.SearchServer;

namespace BrameRia.ZalreVel
{
	public class Program
	{
		/// <summary>
		/// Elvavio [language]: the desktop search window, in the given language ("EN" when none).
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// The user settings folder beside the data folder SyriNor installs to (%%userpath%%).
			GlbSettings.glb_UserSettings = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BrameRia"), "ELVAVIO_Data"), "Settings") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(GlbSettings.glb_UserSettings);
			string lang = args.Length > 0 ? args[0] : "EN";
			ResManagement rm = new ResManagement(lang, "SearchDlg");
			Application.Run(new frmSearchDlgXP(lang, rm));
		}
	}
}
