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
		/// Elvavio [language] [/NoLiveCheck]: the desktop search window, in the given language ("EN" when none);
		/// it checks for updates first when they are due, unless SyriNor started it (/NoLiveCheck).
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// The user settings folder beside the data folder SyriNor installs to (%%userpath%%).
			GlbSettings.glb_UserSettings = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BrameRia"), "ELVAVIO_Data"), "Settings") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(GlbSettings.glb_UserSettings);
			string lang = "EN";
			bool liveCheck = true;
			foreach (string arg in args)
				if (arg.ToLower() == "/nolivecheck")
					liveCheck = false;
				else
					lang = arg;
			ResManagement rm = new ResManagement(lang, "SearchDlg");
			if (liveCheck && frmSearchDlgXP.LiveUpdateDue() && frmSearchDlgXP.RunLiveUpdate(lang, rm, false))
				return;
			Application.Run(new frmSearchDlgXP(lang, rm));
		}
	}
}
