/*
 * Plain data structs nested in PublicDef for the search dialog: one hit (EinHandle1), one icon
 * entry (DefMyIcons), one field (EinFeld), and one file type that holds its fields (EineStruktur).
 * The types have no logic beyond their constructors, which give strings, lists and indexes
 * starting values. Structs are copied on assignment, but their ArrayList and array members are
 * references, so copies share the same list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using BrameRia.MivaBex;
using PrioList;

namespace BrameRia.ZalreVel.SearchDlg
{
	public class PublicDef
	{
		public PublicDef()
		{
		}

		public struct EinHandle1
		{
			public int Position;
			public bool XmlCheck;

			public int Handle;
			public int Struc;
			public BrameRia.MivaBex.G10XmlDocument DasXML;
			public string Dateiname;
			public string ShowName;
			public string Inhalt;
			public string InhaltRTF;
			public System.Collections.ArrayList hglListe;
			public bool filled;


			public string Teaser;
			public string Database;
			public string Server;
			public int Priority;
			public long Ticks;
			public int ServerIndex;
			public string FileUNC;
			public bool SearchEngineResult;
			public string SearchEngineType;
			public string LastWrite;
			public System.Drawing.Color color;
			public bool isDoublette;



			/// <summary>
			/// Only this constructor sets the strings to empty and creates hglListe; new
			/// EinHandle1() or default leaves the strings and the list null. Position and
			/// ServerIndex start at -1, Priority at 0 and color at Black.
			/// </summary>
			public EinHandle1(int Handle, int Struc, long Ticks)
			{
				Position = -1;
				XmlCheck = true;
				this.Handle = Handle;
				this.Struc = Struc;
				this.Ticks = Ticks; //<-->DateTime
				hglListe = new System.Collections.ArrayList();
				Dateiname = "";
				ShowName = "";
				Inhalt = "";
				InhaltRTF = "";
				filled=false;
				DasXML = null;
				Teaser = "";
				Database = "";
				Server = "";
				ServerIndex = -1;
				Priority = 0;
				this.Ticks = Ticks;
				FileUNC = "";
				SearchEngineResult = false;
				SearchEngineType = "";
				LastWrite = "";
				color = System.Drawing.Color.Black;
				isDoublette = false;
			}	//Initialisierung
		}	//Handle-Strukturdefinition

		public struct DefMyIcons
		{
			public string Name;
			public bool IsVisible;
			public bool IsChecked;
			public int ImageNumber;
			public bool IsCategorie;
			public string Tabname;
			public string Tooltip;
			public int FileTreeNumber;
			public string Shortname;

			public DefMyIcons(string Name, bool IsVisible, bool IsChecked, int ImagesNumber, bool IsCategorie, string Tooltip, int FileTreeNumber, string Shortname)
			{
				this.Name = Name;
				this.IsVisible = false;
				this.IsChecked = true;
				this.ImageNumber = ImagesNumber;
				this.IsCategorie = IsCategorie;
				this.Tabname = "";
				this.Tooltip = Tooltip;
				this.FileTreeNumber = FileTreeNumber;
				this.Shortname = Shortname;
			}	//Initialisierung
		}	//Ein Icon

		public struct EinFeld
		{
			public string Name;
			public string Coupled;
			public string Cleaner;
			public bool Hide;
			/// <summary>
			/// Coupled and Cleaner start empty rather than null, and Hide starts false.
			/// </summary>
			public EinFeld(string Name)
			{
				this.Name = Name;
				this.Coupled = "";
				this.Cleaner = "";
				this.Hide = false;
			}	//Initialisierung
		}	//EinFeld


		/// <summary>
		/// One file type of the hits (Html, Pdf, ...); ConnectionNumber stays null until the caller
		/// creates it.
		/// </summary>
		public struct EineStruktur
		{
			public EineStruktur(string Name)
			{
				// Assigning default first gives every field a value, which a struct constructor
				// must do before it returns. Only Name and Felder are then set, so Soft, ShowIt
				// and the numbers stay at false or 0.
				this = default;
				this.Name = Name;
				Felder = new System.Collections.ArrayList();
			}

			public string Name;
			public bool Soft;
			public System.Collections.ArrayList Felder;

			public int ImagesNumber;

			public bool ShowIt;
			public int ChkNummer;	//CheckedListIndex
			public int[] ConnectionNumber;

			public DefMyIcons TheIcon;
			public int IconNumber;
		}	//EineStruktur

	}
}
