/*
 * Hides each menu command in the supplied list, then makes only the one at index 10 visible.
 */
using System.Collections;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
namespace BrameRia.CustomerFilter
{
	public class CustomResultMenu2
	{
		public ArrayList MenuCommands = null;
		public string ResponseXML = null;
		public CustomResultMenu2(ArrayList MenuCommands, string ResponseXML, string DocTypeName, bool IsLokal, string MsgContainer, string AttachmentName, string MailUNC, string ZipArchiv )
		{
			this.MenuCommands = MenuCommands;
			this.ResponseXML = ResponseXML;
			// Elements must be MenuCommand instances, and index 10 below needs eleven or more
			// items.
			foreach (MenuCommand cm in this.MenuCommands)
			{
				cm.Visible = false ;
			}

			((MenuCommand)MenuCommands[10]).Visible = true;
		}
	}
}
