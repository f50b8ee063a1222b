/*
 * Hides each panel in the supplied list, then makes only the panel at index 14 visible.
 */
using System.Collections;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;

namespace BrameRia.CustomerFilter
{
	public class CustomActionMenu2
	{
		public ArrayList ActionPanels = null;
		public string ResponseXML = null;
        public CustomActionMenu2(ArrayList ActionPanels, string ResponseXML)            
		{
			this.ActionPanels = ActionPanels;
			this.ResponseXML = ResponseXML;
			// Every element must cast to Panel, and index 14 below needs fifteen or more items.
			foreach(System.Windows.Forms.Panel ap in ActionPanels)
			{
				ap.Visible = false;
			}
			((Panel)this.ActionPanels[14]).Visible        = true ;

		}

    }
}
