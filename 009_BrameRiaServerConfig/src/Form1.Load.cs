/*
 * Load handler for a step wizard: it applies theme colors to the title bars, the form and its tab
 * pages, then rebuilds the tab list from visiblePages when that list has entries. With UseIntern
 * it also sets a fixed file path and calls btnOpen_Click. Every path ends on the first page with
 * the step label, the Ok and Previous buttons and localization reset. Cancel just closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;

namespace BrameRia.ServerConfig
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		// Event function for the cancel button.
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel only closes the form; nothing in this handler stores the values entered so
			// far.
			Close();
		}

		// Event function on load of the form. Set base colors of the objects.
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Assigned first, so myRM already exists when localizeForm runs at the end of Load.
			myRM = new ResManagement(language);
			// Each of the eleven title bars gets the same three settings: the theme base color as
			// background, black text, and the theme's second caption color as gradient.
			this.titleBarStep1.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep1.ForeColor = Color.Black;
			this.titleBarStep1.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep2.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep2.ForeColor = Color.Black;
			this.titleBarStep2.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep3.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep3.ForeColor = Color.Black;
			this.titleBarStep3.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep4.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep4.ForeColor = Color.Black;
			this.titleBarStep4.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep5.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep5.ForeColor = Color.Black;
			this.titleBarStep5.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep6.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep6.ForeColor = Color.Black;
			this.titleBarStep6.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep7.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep7.ForeColor = Color.Black;
			this.titleBarStep7.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep8.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep8.ForeColor = Color.Black;
			this.titleBarStep8.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep9.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep9.ForeColor = Color.Black;
			this.titleBarStep9.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep10.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep10.ForeColor = Color.Black;
			this.titleBarStep10.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();
			this.titleBarStep11.BackColor = this._myThemeColorHelper.BaseColor();
			this.titleBarStep11.ForeColor = Color.Black;
			this.titleBarStep11.GradientActiveColor = this._myThemeColorHelper.CaptionColor2();

			// This runs before the page list is rebuilt, so it colors the pages that are in the
			// control at this point.
			this.BackColor = this._myThemeColorHelper.BaseColor();
			foreach (Crownwood.DotNetMagic.Controls.TabPage p in this.tabControl.TabPages)
			{
				p.BackColor = this._myThemeColorHelper.BaseColor();
			}
			// A non-empty visiblePages replaces the designer's page set: the step count becomes
			// its length and the pages are added in listed order, e.g. {3, 1} gives tabs Step3
			// then Step1 and a count of 2.
			if (visiblePages.Count > 0)
			{
				_STEP_COUNT = visiblePages.Count;
				this.tabControl.TabPages.Clear();
				for (int i=0; i < visiblePages.Count; i++)
				{
					// The cast needs each entry to be a boxed int; a number outside 1 to 11
					// matches no case, so no tab is added for it.
					int page = (int)visiblePages[i];
					switch (page)
					{
						case 1:
							this.tabControl.TabPages.Add(this.tabPageStep1);
							break;
						case 2:
							this.tabControl.TabPages.Add(this.tabPageStep2);					
							break;
						case 3:
							this.tabControl.TabPages.Add(this.tabPageStep3);
							break;
						case 4:
							this.tabControl.TabPages.Add(this.tabPageStep4);
							break;
						case 5:
							this.tabControl.TabPages.Add(this.tabPageStep5);
							break;
						case 6:
							this.tabControl.TabPages.Add(this.tabPageStep6);
							break;
						case 7:
							this.tabControl.TabPages.Add(this.tabPageStep7);
							break;
						case 8:
							this.tabControl.TabPages.Add(this.tabPageStep8);
							break;
						case 9:
							this.tabControl.TabPages.Add(this.tabPageStep9);
							break;
						case 10:
							this.tabControl.TabPages.Add(this.tabPageStep10);
							break;
						case 11:
							this.tabControl.TabPages.Add(this.tabPageStep11);
							break;
						// add all pages in sequenc as in visiblePages
					}
				}
				// SearchServer.xml in the startup folder goes into txtFilename before
				// btnOpen_Click is called with null sender and arguments; Next is enabled
				// afterwards.
				if (UseIntern)
				{
					this.txtFilename.Text = Application.StartupPath+"\\SearchServer.xml";
					this.btnOpen_Click(null, null);
					this.btnNext.Enabled = true;
				}
			}
			else
			{
				// With no page list, UseIntern removes the Step1 tab and lowers _STEP_COUNT by
				// one, so the total in lbSteps matches the tabs that remain.
				if (UseIntern)
				{
					this.txtFilename.Text = Application.StartupPath+"\\SearchServer.xml";
					this.tabControl.TabPages.Remove(this.tabPageStep1);
					_STEP_COUNT--; // because remove the tabpage!
					this.btnOpen_Click(null, null);
					this.btnNext.Enabled = true;
				}
			}

			// The counter always starts at 1 because the first visible page is shown on load
			// (Mono runs the PerformClick in btnOpen_Click during Load, .NET does not).
			_iActStepPos = 1; this.tabControl.SelectedIndex = 0;
			// The label shows position over total, e.g. "1 / 10" for ten steps.
			this.lbSteps.Text = "1 / "+_STEP_COUNT.ToString();

			// The wizard starts on its first page, so Ok and Previous begin disabled.
			this.btnOk.Enabled = false;
			this.btnPrevious.Enabled = false;

			// Localization runs last, after the pages, buttons and step label are set.
			this.localizeForm();
		}
	}
}
