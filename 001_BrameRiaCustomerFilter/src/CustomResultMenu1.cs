/*
 * Hides every menu command in the given list, then makes only the command at index 10 visible; of
 * the constructor arguments, only the list and the response XML are stored.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Crownwood.DotNetMagic.Menus ;
using Crownwood.DotNetMagic.Common ;



namespace BrameRia.CustomerFilter
{
	public class CustomResultMenu1
	{

		public ArrayList MenuCommands;
		public string ResponseXML;


		/// <summary>
		/// Every entry must be a MenuCommand, or the loop cast throws, and the list needs at least
		/// 11 entries so that index 10 exists.
		/// </summary>
		public CustomResultMenu1(ArrayList MenuCommands, string ResponseXML,
			string DocTypeName, Boolean IsLokal, string MsgContainer,
			string AttachmentName, string MailUNC, string ZipArchiv)
		{
			this.MenuCommands = MenuCommands;
			this.ResponseXML = ResponseXML;


			// Alle Menueeintraege auf invisible setzen.
			foreach (MenuCommand m in MenuCommands)
			{
				m.Visible = false;
			}

			((MenuCommand)MenuCommands[10]).Visible = true;
		}
	}
}
