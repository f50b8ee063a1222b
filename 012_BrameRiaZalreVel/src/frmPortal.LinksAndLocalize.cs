/*
 * Handles the portal form's link labels, localisation, tab switching, settings dialog and Escape
 * key, and declares a struct for login data. Each portal link handler passes one target field to
 * StartPortalLink and does nothing else here. LocalizeForm fills control captions from _myRM using
 * keys made of "frmPortal." plus a control name, so it must run after those controls exist. Each
 * tab switch recomputes which empty-list hint panels are visible.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;

using BrameRia.MivaBex;
using PrioList;

namespace BrameRia.ZalreVel
{
	//frmPortal
	public partial class frmPortal : System.Windows.Forms.Form
	{
		#region Komponenten-Designmethoden
		/// <summary>
		/// All eleven LinkClicked handlers follow this pattern: each label is paired with one
		/// portal field passed to StartPortalLink, and the event args are ignored.
		/// </summary>
		private void lblPortalSitemap_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalSitemap);
		}

		private void lblPortalGemerkteBenutzer_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalGemerkteBenutzer);
		}

		private void lblPortalRegistrieren_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalRegistrieren);
		}

		private void lblPortalVonAnderenGemerkt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalVonAnderenGemerkt);
		}

		private void lblPortalWieSiteSearch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalWieSitesearch);
		}

		private void lblPortalCommunity_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalCommunity);
		}

		private void lblPortalStartseite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalStartseite);
		}

		private void lblPortalMeineListen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalMeineListen);
		}

		private void lblPortalGemerkteListen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalGemerkteListen);
		}

		private void lblPortalGesendete_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalGesendete);
		}

		private void lblPortalPosteingang_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalPosteingang);
		}
		#endregion
	
		#region Hilfsmethoden
		/// <summary>
		/// Each caption is looked up by a literal key built from "frmPortal." and the control's
		/// name. Renaming a control in code does not rename its resource key, so the resource entry
		/// has to be renamed as well.
		/// </summary>
		private void LocalizeForm()
		{
			lbDes.Text = _myRM.GetString("frmPortal.lbDes");
			btnBlendPortal.Text = _myRM.GetString("frmPortal.btnBlendPortal");
			tpPortal.Title = _myRM.GetString("frmPortal.tpPortal");
			tpLogin.Title = _myRM.GetString("frmPortal.tpLogin");
			lbLists.Text = _myRM.GetString("frmPortal.lbLists");
			lbNews.Text = _myRM.GetString("frmPortal.lbNews");
			lbMoreLinks.Text = _myRM.GetString("frmPortal.lbMoreLinks");
			lblPortalMeineListen.Text = _myRM.GetString("frmPortal.lblPortalMeineListen");
			lblPortalGemerkteListen.Text = _myRM.GetString("frmPortal.lblPortalGemerkteListen");
			lblPortalGemerkteBenutzer.Text = _myRM.GetString("frmPortal.lblPortalGemerkteBenutzer");
			lblPortalVonAnderenGemerkt.Text = _myRM.GetString("frmPortal.lblPortalVonAnderenGemerkt");
			lblPortalPosteingang.Text = _myRM.GetString("frmPortal.lblPortalPosteingang");
			lblPortalGesendete.Text = _myRM.GetString("frmPortal.lblPortalGesendete");
			lblPortalUebersicht.Text = _myRM.GetString("frmPortal.lblPortalUebersicht");
			lblPortalSitemap.Text = _myRM.GetString("frmPortal.lblPortalSitemap");
			lblPortalProfil.Text = _myRM.GetString("frmPortal.lblPortalProfil");
			lblProtalSuchen.Text = _myRM.GetString("frmPortal.lblProtalSuchen");
			btnSynchroniseWithPortal.Text = _myRM.GetString("frmPortal.btnSynchroniseWithPortal");
			tabPageDefaultLists.Title = _myRM.GetString("frmPortal.tabPageDefaultLists");
			tabPageMyLists.Title = _myRM.GetString("frmPortal.tabPageMyLists");
			tabPageRememberLists.Title = _myRM.GetString("frmPortal.tabPageRememberLists");
			btnDefaultAddEntries.Text = _myRM.GetString("frmPortal.btnDefaultAddEntries");
			btnDefaultDonwload.Text = _myRM.GetString("frmPortal.btnDefaultDonwload");
			titleBarMyDefaultLists.Text = _myRM.GetString("frmPortal.titleBarMyDefaultLists");
			titleBarMyDefaultPreview.Text = _myRM.GetString("frmPortal.titleBarMyDefaultPreview");
			btnClose.Text = _myRM.GetString("frmPortal.btnClose");
			btnMyListsAddEntries.Text = _myRM.GetString("frmPortal.btnMyListsAddEntries");
			btnMyListsCreateList.Text = _myRM.GetString("frmPortal.btnMyListsCreateList");
			btnMyListsDeleteList.Text = _myRM.GetString("frmPortal.btnMyListsDeleteList");
			btnMyListsStartList.Text = _myRM.GetString("frmPortal.btnMyListsStartList");
			btnMyListsSendList.Text = _myRM.GetString("frmPortal.btnMyListsSendList");
			btnMyListsEdit.Text = _myRM.GetString("frmPortal.btnMyListsEdit");
			titleBarMyListLists.Text = _myRM.GetString("frmPortal.titleBarMyListLists");
			titleBarMyListPreview.Text = _myRM.GetString("frmPortal.titleBarMyListPreview");
			btnRememberListAddEntries.Text = _myRM.GetString("frmPortal.btnRememberListAddEntries");
			btnRememberListDeleteList.Text = _myRM.GetString("frmPortal.btnRememberListDeleteList");
			// This button uses the key of btnMyListsStartList rather than one named after itself,
			// so both buttons show the same text and editing that one resource entry changes both.
			btnRememberlistSetStart.Text = _myRM.GetString("frmPortal.btnMyListsStartList");
			titleBarRememberListLists.Text = _myRM.GetString("frmPortal.titleBarRememberListLists");
			titleBarRememberListPreview.Text = _myRM.GetString("frmPortal.titleBarRememberListPreview");
			lbNoAccount.Text = _myRM.GetString("frmPortal.lbNoAccount");
			lbNewAccount.Text = _myRM.GetString("frmPortal.lbNewAccount");
			lblPortalRegistrieren.Text = _myRM.GetString("frmPortal.lblPortalRegistrieren");
			lblPortalWieSiteSearch.Text = _myRM.GetString("frmPortal.lblPortalWieSiteSearch");
			lblPortalStartseite.Text = _myRM.GetString("frmPortal.lblPortalStartseite");
			lblPortalCommunity.Text = _myRM.GetString("frmPortal.lblPortalCommunity");
			lbUsername.Text = _myRM.GetString("frmPortal.lbUsername");
			lbPassword.Text = _myRM.GetString("frmPortal.lbPassword");
			btnLogin.Text = _myRM.GetString("frmPortal.btnLogin");
			chkSavePassword.Text = _myRM.GetString("frmPortal.chkSavePassword");
			chkAutoLogin.Text = _myRM.GetString("frmPortal.chkAutoLogin");
			lbMyListsEmptyHeader.Text = _myRM.GetString("frmPortal.lbMyListsEmptyHeader");
			lbMyListsEmptyMain.Text = _myRM.GetString("frmPortal.lbMyListsEmptyMain");
			lbRememberEmptyHeader.Text = _myRM.GetString("frmPortal.lbRememberEmptyHeader");
			lbRememberEmptyMain.Text = _myRM.GetString("frmPortal.lbRememberEmptyMain");
			btnSettings.Text = _myRM.GetString("frmPortal.btnSettings");
		}

		/// <summary>
		/// The old and new pages are ignored; on every switch both hint panels are reset from their
		/// lists' item counts. For example, lbTable with 0 items shows panMyListsEmpty and with 3
		/// items hides it, and lbGemTable drives panRememberEmpty the same way.
		/// </summary>
		private void tabControl1_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			if (lbTable.Items.Count == 0)
			{
				panMyListsEmpty.Visible = true;
			}
			else
			{
				panMyListsEmpty.Visible = false;
			}

			if (lbGemTable.Items.Count == 0)
			{
				panRememberEmpty.Visible = true;
			}
			else
			{
				panRememberEmpty.Visible = false;
			}
		}

		private void btnSettings_Click(object sender, System.EventArgs e)
		{
			// lbSitelistMain, txtWebResults and trkBarTimeOut are passed by ref, so the dialog can
			// reassign these form fields themselves, while tabControlWeb and _myRM are passed by
			// value. ShowDialog blocks until the dialog closes.
			frmPortalSettings myfrmPortalSettings = new frmPortalSettings(ref lbSitelistMain, _myRM, tabControlWeb, ref txtWebResults, ref trkBarTimeOut);
			myfrmPortalSettings.ShowDialog();
		}

		private void frmPortal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Key 27 is the Escape character; any other key passes through untouched. When a child
			// control has focus, the form only receives KeyPress if its KeyPreview is true.
			int key = 27;

			//ESCAPE
			if (e.KeyChar == (char) key)
			{
				this.Close();
			}
		}


		/// <summary>
		/// Static, so one value is shared by every frmPortal instance for the life of the process,
		/// starting at false.
		/// </summary>
		public static bool PortalAllowedToDispose = false;



		/// <summary>
		/// Holds one set of login settings behind pass-through properties. When created with
		/// default its strings are null, so InitCustomer is what sets them to empty and sets both
		/// flags and Loaded to false. As a struct it is copied on assignment, so setting a property
		/// on a copy leaves the stored value unchanged.
		/// </summary>
		private struct oneLogin
		{
			private string _Username;
			private string _Password;
			private bool _SavePassword;
			private bool _AutoLogin;
			private bool _Loaded;

			public void InitCustomer()
			{
				_Username = "";
				_Password = "";
				_SavePassword = false;
				_AutoLogin = false;
				_Loaded = false;
			}

			public string Username
			{
				get{return _Username;}
				set{_Username = value;}
			}
			public string Password
			{
				get{return _Password;}
				set{_Password = value;}
			}
			public bool SavePassword
			{
				get{return _SavePassword;}
				set{_SavePassword = value;}
			}
			public bool AutoLogin
			{
				get{return _AutoLogin;}
				set{_AutoLogin = value;}
			}
			/// <summary>
			/// Loaded is a plain flag with no logic; InitCustomer resets it to false along with the
			/// other fields.
			/// </summary>
			public bool Loaded
			{
				get{return _Loaded;}
				set{_Loaded = value;}
			}

		}
		


		#endregion
	}
}
