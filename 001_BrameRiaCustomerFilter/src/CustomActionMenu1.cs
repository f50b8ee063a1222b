/*
 * Hides every panel in the given list, then makes only the panel at index 14 visible, and keeps
 * the list and response XML in public fields.
 */
using System.Collections;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using System.Drawing.Imaging;



namespace BrameRia.CustomerFilter
{
	public class CustomActionMenu1
	{

		public ArrayList ActionPanels;
		public string ResponseXML;


		public CustomActionMenu1(ArrayList ActionPanels, string ResponseXML)
		{
			this.ActionPanels = ActionPanels;
			this.ResponseXML = ResponseXML;
			// Each entry must be a Panel, or the cast in the loop throws, and the list needs at
			// least 15 entries for index 14.
			foreach (Panel p in ActionPanels)
			{
				p.Visible= false;
			}
			((Panel)(ActionPanels[14])).Visible = true;
		}
	}
}
