using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;


using Crownwood.DotNetMagic.Controls;


using MMReader;

namespace BrameRia.CustomerFilter
{
	/// <summary>
	/// Every member is static, so the settings fields below are shared by all callers in the
	/// process.
	/// </summary>
	public class Filter
	{
		///Diese Variablen dienen der Speicherung von globalen Einstellungen, wie der Pfade des Arbeitsverzeichnisses,
		///Indexverzeichnisses und des Archivpfades

		public static string Elvavio_IndexPath = "";
		public static string Elvavio_TempPath = "";
		public static string Elvavio_ArchivPath = "";
		public static string Elvavio_Language = "";
		public static int    Elvavio_PartnerKey = 0;
		public static string Elvavio_CustomerXML = "";

		public static bool Elvavio_ShowThumbs = false;
		public static bool Elvavio_CreateThumbs = false;
		public static char[] cs_WordSeperators;
		public static int cs_MinLengthForWords = -1;
		public static bool cs_ImportNumbers = true;
		public static int cs_MinLengthForNumbers = 1;
		public static int cs_MaxLengthForNumbers = 9;
		
		public static char[] srv_WordSeperators;
		public static int srv_MinLengthForWords = -1;
		public static bool srv_ImportNumbers = true;
		public static int srv_MinLengthForNumbers = -1;
		public static int srv_MaxLengthForNumbers = -1;
		


		public Filter()
		{
            
		}

        /// <summary>
        /// Die Funktion ermöglicht es kundenspezifische einstellungen vorzunehmen um Beispielsweise bestimmte Teile vom indizieren auszuschließen
        /// Diese Methode wird vor jedem indexieren aufgerufen.
        /// </summary>
        public static void Customer_Filter_Init ()
		{
		}

		/// <summary>
		/// Mit dieser Funktion koennen vor dem Indexieren kundenspezifische Einstellungen vorgenommen werden
		/// Diese Methode wird während dem indexieren aufgerufen. Dieser wird vor dem IsCustomerWord abgesetzt
		/// </summary>
		public static void Customer_Pre_Indexing ()
		{
		}

		/// <summary>
		/// Prueft, ob die per Parameter uebergebenen Kriterien erfuellt sind und ob das Wort
		/// indiziert werden soll
		/// </summary>
		/// <param name="TheWord">Wort, das geprueft werden soll</param>
		/// <returns>True bei Indizierung, False bei ignorieren</returns>
		public static bool IsCustomerWord (string TheWord)
		{
			// Returns false for every word, which by the summary means the word is ignored.
			bool returnVal = false;
			
			return returnVal;
		}

		/// <summary>
		/// Uebernimmt die Transformation vor der Indexierung. Zum Beispiel koennen durch diese
		/// Methode Umlaute in vor definierte Begriffe umgewandelt werden
		/// </summary>
		/// <param name="TheWord">Wort, das umgewandelt werden soll</param>
		/// <returns>Gibt mindestens ein umgewandeltes Wort zurueck. Moechte man den urspruenglichen
		/// Begriff indizieren, muss auch dieser zurueckgegeben werden</returns>
		public static string[] CustomerPreTransform (string TheWord)
		{
			string[] returnVal;

			// The word is passed on unchanged as a single element. The summary requires the
			// original to be included if it should still be indexed.
			returnVal = new string[1];
			returnVal[0] = TheWord;

			return returnVal;
		}

		/// <summary>
		/// Hiermit ist es moeglich, anstehende Trennzeichen bei einem Dokument zu pruefen
		/// und dementsprechend Korrekturen vorzunehmen
		/// </summary>
		/// <param name="TheText">Text, der vorher geprueft werden soll</param>
		/// <returns>Gibt den korrigierten Text zurueck</returns>
		public static string CustomerPreSplit(string TheText)
		{
			return TheText;
		}

	////////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////
	/// 
	///							I M P O R T
	///	
	////////////////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Muss ein Dokument vor dem Import einmalig imodifiziert werden, kann man dies
		/// mit dieser Methode durchfuehren
		/// </summary>
		/// <param name="Filename">Name der Datei</param>
		/// <returns>Gibt den neuen Dateinamen zurueck. Bei true vorher muss Methode aufgerufen werden.
		/// Bei false - spielt kein Rolle, was zurueckgegeben wird.</returns>
		public static string CustomerImport_1(string Filename)
		{
			string returnVal = "";
			return returnVal;
		}

		/// <summary>
		/// Muss ein Dokument vor dem Import mehrmals imodifiziert werden, kann man dies
		/// mit dieser Methode durchfuehren. Die Dokumente koennen dann nacheinander
		/// in der Methode aufgerufen werden. Wichtig: Der Name darf nicht veraendert werden !
		/// </summary>
		/// <param name="Filename">Name der Datei</param>
		/// <returns>Gibt einen Leerstring zurueck, wenn dieser keine Bedeutung hat</returns>
		public static string CustomerImport_2(string Filename)
		{
			string returnVal = "";

			return returnVal;
		}

		/// <summary>
		/// Hiermit kann ein neuer Dateiname fuer den Import vergeben werden
		/// </summary>
		/// <param name="Filename">Name der Datei</param>
		/// <returns>Gibt den neuen Dateinamen inkl. Pfad zurueck. Bei true vorher muss Methode aufgerufen werden.
		/// Bei false - spielt kein Rolle, was zurueckgegeben wird.</returns>
		public static string CustomerImport_3(string Filename)
		{
			string returnVal = "";
			
			return returnVal;
		}

		/// <summary>
		/// Stanadrdmaessig ist die ID die Roh-XML, die von den CustomFiltern aufgebaut wird.
		/// Um diese "anders" zu gestalten, kann man diese mit dieser Methode modifizieren
		/// </summary>
		/// <param name="Filename">Name der Datei, die bearbeitet wird</param>
		/// <returns>Gibt wahlweise die normale Roh-XML oder die neugestaltete zurueck.
		/// Ist die neu gestaltete Roh-XML nicht leer, wird sie verwendet.</returns>
		public static string CustomerImport_4(string Filename)
		{
			// An empty return means the standard raw XML is kept, per the summary.
			string returnVal = "";
			return returnVal;
		}

		/// <summary>
		/// Standardmaessig ist die ID die Roh-XML, die von den CustomFiltern aufgebaut wird.
		/// Um jedoch die bereits aufgebaute Properties-Section (<_g10_props>...</_g10_props>) zu aendern,
		/// kann man das mit dieser Funktion erzielen
		/// </summary>
		/// <param name="Filename">Name der Datei, die bearbeitet wird</param>
		/// <returns>Gibt wahlweise die normale Roh-XML oder die neugestaltete Properties-Section zurueck
		/// Ist die neu gestaltete Roh-XML nicht leer, wird sie verwendet.</returns>
		public static string CustomerImport_5(string Filename)
		{
			// An empty return leaves the existing _g10_props section as it is.
			string returnVal = "";
			return returnVal;
		}

		/// <summary>
		/// Mit dieser Methode kann man sich listenweise merken welche Dokumenten nicht mitindiziert werden sollen.
		/// Dabei kann man urspruengliches Dokument und den Grund angeben
		/// </summary>
		/// <param name="Filename">Name der Datei, die bearbeitet wird</param>
		/// <returns>Gibt wahlweise die normale Roh-XML oder die neugestaltete zurueck.
		/// True bei Dokumenten, die nicht indiziert werden sollen</returns>
		public static string CustomerImport_6_DontImport(string Filename, ref ArrayList DontImport, ref SortedList ToArchiv)
		{
			// DontImport and ToArchiv are left untouched.
			string returnVal = "";
			return returnVal;
		}


		/// <summary>
		/// Zur Fragmentierung kann man hiermit n Dokumente auf die Festplatte speichern.
		/// Es muessen alle Felder des Arrays gefuellt sein - an nicht all zu wichtigem"Ende des Pfadnaemn den Backslash
		/// anhaengen.
		/// </summary>
		/// <param name="Filename">Name der Datei</param>
		/// <returns>Gibt den neuen Dateinamen inkl. Pfad zurueck. Bei true vorher muss Methode aufgerufen werden.
		/// Bei false - spielt kein Rolle, was zurueckgegeben wird.</returns>
		public static string[] CustomerImport_7_FragmentedImport(string Filename)
		{
			string[] returnVal;
			// Returns a one-element array holding an empty string, not an empty array.
			returnVal = new string[1];
			returnVal[0] = "";

			return returnVal;
		}


		/// <summary>
		/// Laedt kundenspeziefisches Thumb in die XML - Struktur
		/// </summary>
		/// <param name="HandleNummer">Handle, zu dem das Thumb geholt wird</param>
		/// <param name="Filename">Name des Files</param>
		/// <returns>Ist die Methode true, wird das StandardThumb nicht erstellt oder in die XML eingetragen</returns>
		public static bool Customer_Thumb(int HandleNummer, string Filename)
		{
			// True means the standard thumb is neither built nor entered in the XML. Since nothing
			// is loaded here, such documents get no thumb.
			bool returnVal = true;
			return returnVal;
		}




		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////
		/// 
		///							T Y P E   D E F I N I T I O N
		///	
		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////


		/// <summary>
		/// Prueft, ob die per Parameter uebergebenen Kriterien erfuellt sind und ob die Datei
		/// indiziert werden soll (1. Methode)
		/// </summary>
		/// <param name="Filename">File, die geprueft werden soll</param>
		/// <returns>True bei Indizierung, False bei ignorieren</returns>
		public static bool IsCustomerFile_1(string Filename, out string Filter)
		{
			// The out parameter must be assigned on every path. Here it is empty and the file is
			// not claimed.
			Filter = "";

			return false;
		}


		/// <summary>
		/// Prueft, ob die per Parameter uebergebenen Kriterien erfuellt sind und ob die Datei
		/// indiziert werden soll (2. Methode)
		/// </summary>
		/// <param name="Filename">File, die geprueft werden soll</param>
		/// <returns>True bei Indizierung, False bei ignorieren</returns>
		public static bool IsCustomerFile_2(string Filename, out string Filter)
		{
			Filter = "";
			return false;
		}




		/// <summary>
		/// Prueft, ob die per Parameter uebergebenen Kriterien erfuellt sind und ob die Datei
		/// indiziert werden soll (3. Methode)
		/// </summary>
		/// <param name="Filename">File, die geprueft werden soll</param>
		/// <returns>True bei Indizierung, False bei ignorieren</returns>
		public static bool IsCustomerFile_3(string Filename, out string Filter)
		{
			Filter = "";
			return false;
		}







		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////
		/// 
		///							I N D E X I E R U N G   A L L G E M E I N
		///	
		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////



		/// <summary>
		/// Diese Funktion veraendert die Customer_Properties und trägt einen Teil in den Verzeichnissen fuer MailSubject ein
		/// </summary>
		/// <param name="TheText">Mail - Body</param>
		/// <returns>Das Attachment</returns>
		public static string CustomerProperties_1(string TheText)
		{
			string returnVal;

			returnVal = "";

			return returnVal;
		}


		/// <summary>
		/// Diese Funktion veraendert die Customer_Properties und traegt einen Teil in den Verzeichnissen fuer MailSubject ein
		/// </summary>
		/// <param name="TheText">Mail - Body</param>
		/// <returns>Das Attachment</returns>
		public static string CustomerProperties_2(string TheText)
		{
			string returnVal;

			returnVal = "";

			return returnVal;
		}


		/// <summary>
		/// Diese Funktion veraendert die Customer_Properties und traegt einen Teil in den Verzeichnissen fuer MailSubject ein
		/// </summary>
		/// <param name="TheText">Mail - Body</param>
		/// <returns>Das Attachment</returns>
		public static string CustomerProperties_3(string TheText)
		{
			string returnVal;

			returnVal = "";

			return returnVal;
		}



		/// <summary>
		/// Mit dieser Funktion wird vor dem Indexieren ein Raster ueber jedes Objekt gelegt.
		/// Bsp. bei Attachmentnamen werden Leerzeichen gegen Unterstrich ausgetauscht
		/// </summary>
		public static string CustomerObject(object TheObject)
		{
			string returnVal;

			returnVal = "";

			return returnVal;
		}


		//
		// Ab hier alle Funktionen zum Anzeigen im WindowsClient
		//


		/// <summary>
		/// Diese Funktion veraendert den Teaser im WindowsClient.
		/// </summary>
		/// <param name="XmlAsString">XML, die bearbeitet wird</param>
		/// <param name="TeaserType">Welcher TeaserType soll zurueckgegeben werden.
		/// 1 = QuickSearch; 2 = QBE; 3 = ToolTipp; 4 = DocView
		/// x = Test bzw. X = zukuenftige TeaserTypen.          
		/// F = mehrzeiliges ToolTTipp            </param>
		/// <param name="TheType">Name des Dokumenttypen. Wird z.B. benoetigt, damit man die richtigen Props ausliesst</param>
		/// <param name="SWord">Suchbegriff. Sollen die Satzteile des Suchbegriffs im Teaser hervorgehoben werden, muessen
		/// alle Woerter in durch Leerzeichen getrennt werden</param>
		/// <returns>Gibt XML in Form des verlangten TeaserType zurueck</returns>
		public static string Customer_Teaser_1(string XmlAsString, string TeaserType, string TheType, string SWord)
		{
			// Create a XmlDocument object to Load and query the XML
			XmlDocument doc = new XmlDocument();
			// Loadthe XML again ass string for protection
			try
			{
				// A parse error is only written to the console and not rethrown.
				doc.LoadXml(XmlAsString);
			}
			catch(Exception ex)
			{
				Console.WriteLine("Fehler: " + ex.Message);
			}
			// Get to root and Output it to check it worked
			XmlElement rootNode = doc.DocumentElement;
			XmlNodeList fndNodes;

			string retStr = "";
			string archiv = "";
			string pcNAME = "";
			string ext = "";
			
			pcNAME = System.Windows.Forms.SystemInformation.ComputerName;
			// All paths are absolute and start with TheType, so TheType must match the root
			// element name exactly. A mail attachment shows only the mail subject and skips the
			// file location below.
			fndNodes = rootNode.SelectNodes("/" + TheType + ("/_g10_props/MailSubject"));
			if (fndNodes.Count > 0 )
			{
				retStr = retStr + "  Attachment to Mail: " + fndNodes[0].InnerText + "\n";
			}
			else
			{
				fndNodes = rootNode.SelectNodes("/" + TheType + ("/_g10_props/ImportedFrom"));
				// The comparison ignores case, so the PC name is shown only for documents imported
				// on another machine. ImportedFrom is expected to exist, because element [0] is
				// read directly.
				if (pcNAME.ToLower() != fndNodes[0].InnerText.ToLower() )
				{
					retStr = retStr + "PC: " + fndNodes[0].InnerText + "  ";
				}
				fndNodes = rootNode.SelectNodes("/" + TheType + ("/_g10_props/ZipArchiv"));
				if (fndNodes.Count > 0)
				{
					archiv = "Archiv: "+fndNodes[0].InnerText ;
					// For example, ZipArchiv "x.zip|inner.doc" gives "Archiv: x.zip -> inner.doc".
					archiv = archiv.Replace("|", " -> ");

					fndNodes = rootNode.SelectNodes("/" + TheType + ("/_g10_props/FileName"));
					retStr = retStr + "File: " + fndNodes[0].InnerText + "  " + archiv;
				}
				else
				{
					fndNodes = rootNode.SelectNodes("/" + TheType + ("/_g10_props/Directory"));
					// Directory, a backslash and FileName are joined. For example, C:\Docs and
					// a.pdf give "File: C:\Docs\a.pdf".
					retStr = retStr + "File: " + fndNodes[0].InnerText + @"\";
					fndNodes = rootNode.SelectNodes("/" + TheType + ("/_g10_props/FileName"));
					retStr = retStr + fndNodes[0].InnerText + "";
				}
				retStr = retStr + "\n";
			}
			fndNodes = rootNode.SelectNodes("/" + TheType + ("/FileFormatDescription"));
			ext = "";
			// Each format description is followed by two spaces, and the image count comes after
			// them. For example, "PDF  Images: 3".
			for(int waehle=0; waehle<fndNodes.Count; waehle++)
			{
				XmlNode node = fndNodes.Item(waehle);
				ext = ext + node.InnerText + "  ";
			}
			fndNodes = rootNode.SelectNodes("/" + TheType + ("/ImageCount"));
			for(int waehle=0; waehle<fndNodes.Count; waehle++)
			{
				XmlNode node = fndNodes.Item(waehle);
				ext = ext + " Images: " + node.InnerText;
			}
			fndNodes = rootNode.SelectNodes("/" + TheType + ("/Image"));
			for(int waehle=0; waehle<fndNodes.Count; waehle++)
			{
				XmlNode node = fndNodes.Item(waehle);
			}
			retStr = retStr + ext;


			return retStr;
		}


		/// <summary>
		/// Diese Funktion veraendert den Teaser im WindowsClient.
		/// </summary>
		/// <param name="XmlAsString">XML, die bearbeitet wird</param>
		/// <param name="TeaserType">Welcher TeaserType soll zurueckgegeben werden.
		/// 1 = QuickSearch; 2 = QBE; 3 = ToolTipp; 4 = DocView
		/// x = Test bzw. X = zukuenftige TeaserTypen.          
		/// F = mehrzeiliges ToolTTipp            </param>
		/// <param name="TheType">Name des Dokumenttypen. Wird z.B. benoetigt, damit man die richtigen Props ausliesst</param>
		/// <param name="SWord">Suchbegriff. Sollen die Satzteile des Suchbegriffs im Teaser hervorgehoben werden, muessen
		/// alle Woerter in durch Leerzeichen getrennt werden</param>
		/// <returns>Gibt XML in Form des verlangten TeaserType zurueck</returns>
		public static string Customer_Teaser_2(string XmlAsString, string TeaserType, string TheType, string SWord)
		{
			// Create a XmlDocument object to Load and query the XML
			XmlDocument doc = new XmlDocument();
			// Loadthe XML again ass string for protection
			try
			{
				doc.LoadXml(XmlAsString);
			}
			catch(Exception ex)
			{
				Console.WriteLine("Fehler: " + ex.Message);
			}

			// Always returns an empty string, whatever the XML holds.
			return "";
		}
		
		/// <summary>
		/// Adds one node holding all thumbs side by side when thumbs are enabled and some are
		/// found. It then always adds an empty selectable node and expands the result node. Only
		/// the child collection of Resultnode is changed.
		/// </summary>
		public static void Customer_Node(ref Crownwood.DotNetMagic.Controls.Node Resultnode, Color TheColor, 
			Font TheFont, Image TheEmptyImage, int HandleNummer, string TheXML, bool islokal)
		{
			//Anzahl der Pixelswischen den Thumbs
			int abstand = 0;
			
			if(Elvavio_ShowThumbs)
			{
				//Falls ein Archiv gibt, für diese bei jedem Thumb suchen
				if(!islokal)
				{
					//Parsen des XMLs
					try
					{
						XmlDocument doc = new XmlDocument();
						// The thumbs are read from the XML only when the entry is not local. Local
						// entries take them from the archive by handle.
						doc.LoadXml(TheXML);

						// Get the root element
						XmlElement rootNode = doc.DocumentElement;

						
						//XPath um alle Thumbs im XML zu holen ( es gibt zwei Möglichkeiten die Strutkur der XML zu interpretieren
						//Intern - auf dm Client - würde man bei "Results", bei g10ftp oder sockets Server würde man bei "g10_Thumbs" suchen
						//Problem : Internetsearch Current / QM world liefert vom Server die Antowrt zurück mit "Results"
						String xpath = "/root/_g10_body/Results/OneResult/_g10_Thumbs/_g10_Thumb";
						
						//Alle Thumbs holen
						XmlNodeList thumbs = rootNode.SelectNodes(xpath);
						
						//Falls die Thumbs nicht gefunden wurden, in der Alternativen position suchen
						if(thumbs.Count == 0)
						{
							// The second path is tried only if the first finds nothing, so the two
							// locations are never combined.
							xpath = "/root/_g10_body/g10_Thumbs/_g10_Thumb";
							thumbs = rootNode.SelectNodes(xpath);
						}
						
						//Falls Thumbs gefunden wurden	
						if(thumbs.Count > 0)
						{
							
							//Zuerst einen leeren Node erstellen
							Crownwood.DotNetMagic.Controls.Node ResultImageNode = new Crownwood.DotNetMagic.Controls.Node("");
									
							//Leeres Bild als Anfang setzen
							ResultImageNode.Image = mergeImages(ResultImageNode, TheEmptyImage, 0 , false , false );

							//Anfang 
							//Alle Thumbs durchlaufen
							for (int i = 0 ; i < thumbs.Count ; i ++)
							{
								//Thumb holen
								XmlNode thumb = thumbs[i];
								//Wenn älterer Node vorhanden legen Sie den Abstand fest
								if(i > 0)
								{
									// No gap comes before the first thumb. From the second thumb
									// on, each one starts 5 pixels after the previous one.
									abstand = 5;
								}

								// The strip starts as TheEmptyImage, because the new node has no
								// image yet. Each decoded thumb is then appended to its right.
								MMReader.MMReader mmreader = new MMReader.MMReader();
								//Bild bekommen welches im XMl kodiert vorliegt
								Image img = mmreader.getImageFromBase64String(thumb.InnerText, true);
								mmreader = null;

								//ImageNode anlegen
								ResultImageNode.Image = mergeImages(ResultImageNode, img, abstand , false , false );

							}	//Ende

							//Colour setzen
							//Bekommt der Node andere eigenschaft
							ResultImageNode.ForeColor = TheColor;
							ResultImageNode.NodeFont = TheFont;
							ResultImageNode.Tooltip = "";
							ResultImageNode.Selectable = true;	
						
							//ImageNode den äußeren Node hinzufügen
							Resultnode.Nodes.Add(ResultImageNode);
						}
					}
					catch (Exception ex)
					{
						// Any failure, whether parsing or decoding, is only logged. No thumb node
						// is added for this entry, but the empty node below still is.
						Console.WriteLine("Exception ex: " + ex.Message);
					}

				}
				else
				{
					//Falls Lokale Version
					try
					{
						//Thumbs aus Archiv holen
						ArrayList ThumbList = MMReader.Thumbs.GetThumbsFromArchiv(HandleNummer);

						//Falls Thumbs gefunden wurden
						if(ThumbList.Count > 0)
						{
							
							//Exakt die gleichen schritte wie bei nicht lokalen nur ohne geschachteltem Node
							//Neuen Node anlegen
							Crownwood.DotNetMagic.Controls.Node ResultImageNode = new Crownwood.DotNetMagic.Controls.Node("");

							//Inhalt setzen
							ResultImageNode.Image = mergeImages(ResultImageNode, TheEmptyImage, 0 , false , false );


							//Alle Thumbs der Liste
							for(int i=0; i<ThumbList.Count; i++)
							{		
								//Falls alter Node vorhanden -> Abstand setzen
								if(i > 0)
								{
									// The same gap rule as for the XML thumbs applies: 0 before
									// the first thumb, then 5 pixels.
									abstand = 5;
								}
		
								//Und in den Container stecken
								ResultImageNode.Image = mergeImages(ResultImageNode,((Image)ThumbList[i]), abstand , false , false );

							}

							//Farbe, Font und Tooltip setzen
							ResultImageNode.ForeColor = TheColor;
							ResultImageNode.NodeFont = TheFont;
							ResultImageNode.Tooltip = "";
							ResultImageNode.Selectable = true;	

							//Zurückgegeben - Node hinter den 1. Node anlegen
							Resultnode.Nodes.Add(ResultImageNode);
						}
					}
					catch(Exception ex)
					{
						Console.WriteLine("Exception ex: " + ex.Message);
					}
				}
			}
			
			// This node is added in every case, even with thumbs off, so every result gets at
			// least one child before it is expanded.
			Crownwood.DotNetMagic.Controls.Node resNode = new Crownwood.DotNetMagic.Controls.Node("");
			resNode.Selectable = true;
			Resultnode.Nodes.Add(resNode);
			//expanden, damit die Darstellung hinzu kommt
			Resultnode.Expand();


		}
		


		/// <summary>
		/// Errechnet die Range im Archiv
		/// </summary>
		/// <param name="Handle">Handlenummer</param>
		/// <returns>Range</returns>
		public static int GetArchivRange(int Handle)
		{
			// Integer division truncates. For example, 39999 gives 1, 40000 gives 2, and negative
			// handles round toward zero.
			int returnVal = 0;

			//Holt den Range aus dem uebergebenem Handle
			returnVal = Handle / 20000;

			return returnVal;
		}

		
		/// <summary>
		/// Merge zwei Images
		/// </summary>
		/// <param name="n">Node in den geschrieben werden soll</param>
		/// <param name="img">Neuer Node</param>
		/// <param name="abstand">Abstand, der zwischen sie gesetzt werden soll</param>
		/// <param name="transparent">transparent machen</param>
		/// <param name="farbe">farbe invetieren</param>
		/// <returns>Image zurückgegeben</returns>
		public static Image mergeImages(Crownwood.DotNetMagic.Controls.Node n, Image img, int abstand , bool transparent , bool farbe)
		{
			// The per-pixel pass runs only when one of the flags is set. Customer_Node always
			// passes false for both, so its thumbs are merged unchanged.
			if(transparent || farbe)
			{
				Bitmap SetBmp = new Bitmap(img);
				for(int x=0;x<SetBmp.Width;x++)
					for(int y=0;y<SetBmp.Height;y++)
					{
						byte red = (byte)SetBmp.GetPixel(x,y).R;
						byte green = (byte)SetBmp.GetPixel(x,y).G;
						byte blue = (byte)SetBmp.GetPixel(x,y).B;
						byte alpha = (byte)SetBmp.GetPixel(x,y).A;

						// Pure white pixels and pixels that are already fully transparent get
						// alpha 0. Their colour values are kept.
						if(transparent && ((red == 255 && blue == 255 && green == 255) || alpha == 0))
						{
							alpha = 0;
						}
						else if(farbe)
						{
							// Shifts the colour with clamping: red +40 capped at 255, green -30
							// and blue -20 floored at 0. For example, (100,100,100) becomes
							// (140,70,80), and red 215 or more becomes 255.
							if(red < 215) red += 40; else red = 255;
							if(green > 29) green -= 30; else green = 0;
							if(blue > 19) blue -= 20; else blue = 0;

							// When only farbe applies, fully transparent pixels are replaced by a
							// fixed colour with alpha 100.
							if(alpha == 0)
							{
								red = 255;
								green = 98;
								blue = 1;
								alpha = 100;
							}
						}
						Color sColor = Color.FromArgb((int)alpha,(int)red,(int)green,(int)blue);
						SetBmp.SetPixel(x,y,sColor);
					}

				img = SetBmp;
			}


			// A node without an image takes the given image object itself. Nothing is copied or
			// drawn.
			if(n.Image == null)
			{
				return img;
			}
			int height = n.Image.Height;
			int width = n.Image.Width;
			
			int height2 = img.Height;
			int width2 = img.Width;

			// The result is as tall as the taller of the two and as wide as both plus the gap. For
			// example, a 40x30 strip, a 20x50 thumb and gap 5 give 65x50.
			if(height >= height2)
			{
				height2 = height;
			}
			width2 = width + width2 + abstand;

			Bitmap newimg = new Bitmap(width2, height2);

			Image ReturnValue = (Image)newimg;
			Graphics gImage = Graphics.FromImage(ReturnValue );

			// Both images are drawn top-aligned at y=0. Any area not covered stays transparent in
			// the new 32-bit ARGB bitmap.
			gImage.DrawImageUnscaled( n.Image, 0, 0);
			gImage.DrawImageUnscaled( img , width + abstand , 0 );


			return ReturnValue;
		}

		/// <summary>
		/// Hilfsmethode, um XML-String und das zu suchende XML-Segment komfortabler zu durchsuchen
		/// </summary>
		/// <param name="search">Suchstring</param>
		/// <param name="TheServerAnswer">String, der das XML enthaelt</param>
		/// <returns>XML-Raw</returns>
		public static string FindXMLValue(string search, string TheServerAnswer)
		{
			string returnVal = TheServerAnswer;
			string retur = "";

			// This is a plain text search, not XML parsing. Only the first occurrence counts, and
			// a closing tag must follow it. For example, "a" in "<b><a>x</a></b>" gives "x".
			int pos2 = returnVal.IndexOf("<" + search + ">");
			if(pos2 > -1)
			{
				// The offset skips "<", the name and ">", which is the name length plus 2.
				returnVal = returnVal.Substring(pos2+search.Length+2);
				pos2 = returnVal.IndexOf("</" + search + ">");
				retur = returnVal.Substring(0,pos2);
				
				return retur;
			}
			// A start tag with attributes is matched by name followed by a space. For example, "<a
			// k='1'>x</a>" also gives "x". A self-closing tag or a missing tag returns an empty
			// string.
			pos2 = returnVal.IndexOf("<" + search + " ");
			if(pos2 > -1)
			{
				// The value starts after the first ">" following the tag name, which is the end of
				// the start tag.
				pos2 = returnVal.IndexOf(">", pos2+1);
				returnVal = returnVal.Substring(pos2+1);
				pos2 = returnVal.IndexOf("</" + search + ">");
				if(pos2 > -1)
					retur = returnVal.Substring(0,pos2);

				return retur;
			}
			
			return retur;
		}




		/// <summary>
		/// Method sets the important parameters for import
		/// </summary>
		/// <param name="WordSeperators">WordSeperators</param>
		/// <param name="MinLengthForWords">Mindestlänge für Wörter</param>
		/// <param name="ImportNumbers">Nummern können indiziert werden</param>
		/// <param name="MinLengthForNumbers">Mindestlänge für Nummern</param>
		/// <param name="MaxLengthForNumbers">Maximallänge für Nummern</param>
		/// <param name="Filetype">Dateityp</param>
		public static void SetImportParameter(ref char[] WordSeperators, ref int MinLengthForWords, ref bool ImportNumbers, ref int MinLengthForNumbers, ref int MaxLengthForNumbers, string Filetype)
		{
             

		}

		/// <summary>
		/// Method resets the important parameters for import
		/// </summary>
		/// <param name="WordSeperators">WordSeperators</param>
		/// <param name="MinLengthForWords">Mindestlänge für Wörter</param>
		/// <param name="ImportNumbers">Nummern können indiziert werden</param>
		/// <param name="MinLengthForNumbers">Mindestlänge für Nummern</param>
		/// <param name="MaxLengthForNumbers">Maximallänge für Nummern</param>
		public static void UnSetImportParameter(ref char[] WordSeperators, ref int MinLengthForWords, ref bool ImportNumbers, ref int MinLengthForNumbers, ref int MaxLengthForNumbers)
		{
		}




        /// <summary>
        /// Sendet anstoss mit PrintIt zu drucken
        /// </summary>
        /// <param name="ResponseXML">Dokument-RAW</param>
        /// <returns>gibt Erfolg zurück</returns>
        public static bool PrintIt_Click(string ResponseXML, int HandleNummer)
		{
            
			// Always reports no success, and no print is triggered.
			return false;
		}
    }
}
