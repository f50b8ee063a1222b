/*
 * Fills the panel's background with a two-color gradient bitmap while XPStyle is on, and clears
 * the background image when it is off. Each property setter rebuilds the bitmap at once through
 * _Paint. Resize and LocationChanged rebuild it through _Resize, which draws the same gradient.
 * Both methods read the shared fields c1, c2, horizon and dreidim, and store the result in bm
 * before assigning it to BackgroundImage.
 */
using System;
using System.Drawing; 
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;

namespace XPPanel
{
	public class XPPanel : System.Windows.Forms.Panel
	{
		/// <summary>
		/// One static instance shared by every panel; the constructor takes its two default colors
		/// from it.
		/// </summary>
		public static ThemeColorHelper ThemeColors = new ThemeColorHelper();
		/// <summary>
		/// c1 colors the left or top edge and c2 the right or bottom edge; horizon picks which axis
		/// the gradient runs along.
		/// </summary>
		private Color c1;
		private Color c2;
		private bool hasXPStyle;
		private bool horizon;
		private bool dreidim;
		private bool first;
		private Bitmap bm;

		/// <summary>
		/// Each setter redraws immediately; _Paint never reads its arguments, so passing nulls is
		/// harmless.
		/// </summary>
		public Color Farbe1{get{return c1;}set{c1=value;_Paint(null,null);}}
		public Color Farbe2{get{return c2;}set{c2=value;_Paint(null,null);}}
		public bool XPStyle{get{return hasXPStyle;}set{hasXPStyle=value;_Paint(null,null);}}
		public bool isHorizontal{get{return horizon;}set{horizon=value;_Paint(null,null);}}
		public bool is3Dimensional{get{return dreidim;}set{dreidim=value;_Paint(null,null);}}
		public XPPanel()
		{
			first = true;
			Location = new Point(0,0);
			Size=new Size(100,100);
			hasXPStyle = false;
			dreidim = false;
			horizon = true;
			c1 = ThemeColors.BaseColor();
			c2 = ThemeColors.BaseColor1();
			// A location change also rebuilds the whole bitmap, not just a resize.
			Resize += new EventHandler(this._Resize);
			LocationChanged += new EventHandler(this._Resize);
			
		}
		private void _Resize(object sender,EventArgs e)
		{
			// With the style off, or a zero width or height, this branch is skipped and the
			// background image is removed.
			if(hasXPStyle && Width>0 && Height>0)
			{
				int w = Width;
				int h = Height;
				bm = new Bitmap(w,h);
				int a,r,g,b;
				if(horizon)
				{
					if(dreidim)
					{
						// For w=100 this gives w1=20 and w2=80: columns 0–19 are solid c1, columns
						// 80–99 are solid c2, and columns 20–79 blend between them.
						int w1 = (int)((float)w * 0.2);
						int w2 = (int)((float)w * 0.8);
						for(int i=0;i<w1;i++)
							for(int j=0;j<h;j++)
								bm.SetPixel(i,j,c1);
						for(int i=w2;i<w;i++)
							for(int j=0;j<h;j++)
								bm.SetPixel(i,j,c2);
						for(int i=w1;i<w2;i++)
						{
							// Each channel is interpolated linearly and truncated toward zero, so
							// it stays between the two endpoint values. For example, with c1.R=0,
							// c2.R=120 and i=50, r = (120/60)*30 = 60. When w2 equals w1 this loop
							// does not run, so there is no division by zero.
							a = c1.A+(int)((float)(c2.A-c1.A)/(w2-w1)*(i-w1));
							b = c1.B+(int)((float)(c2.B-c1.B)/(w2-w1)*(i-w1));
							g = c1.G+(int)((float)(c2.G-c1.G)/(w2-w1)*(i-w1));
							r = c1.R+(int)((float)(c2.R-c1.R)/(w2-w1)*(i-w1));
							for(int j=0;j<h;j++)
								bm.SetPixel(i,j,Color.FromArgb(a,r,g,b));
						}
					}
					else
					{
						for(int i =0;i<w;i++)
						{
							// Because i stops at w-1, the last column reaches c1 + diff*(w-1)/w.
							// With a channel difference of 100 and w=100, that column ends at 99,
							// not 100.
							a = c1.A+(int)((float)(c2.A-c1.A)/w*i);
							b = c1.B+(int)((float)(c2.B-c1.B)/w*i);
							g = c1.G+(int)((float)(c2.G-c1.G)/w*i);
							r = c1.R+(int)((float)(c2.R-c1.R)/w*i);
							for(int j=0;j<h;j++)
								bm.SetPixel(i,j,Color.FromArgb(a,r,g,b));
						}
					}
				}
				else
				{
					if(dreidim)
					{
						// Same 20%/80% banding as the horizontal case, applied to rows instead of
						// columns.
						int h1 = (int)((float)h * 0.2);
						int h2 = (int)((float)h * 0.8);
						for(int i=0;i<h1;i++)
							for(int j=0;j<w;j++)
								bm.SetPixel(j,i,c1);
						for(int i=h2;i<h;i++)
							for(int j=0;j<w;j++)
								bm.SetPixel(j,i,c2);
						for(int i=h1;i<h2;i++)
						{
							a = c1.A+(int)((float)(c2.A-c1.A)/(h2-h1)*(i-h1));
							b = c1.B+(int)((float)(c2.B-c1.B)/(h2-h1)*(i-h1));
							g = c1.G+(int)((float)(c2.G-c1.G)/(h2-h1)*(i-h1));
							r = c1.R+(int)((float)(c2.R-c1.R)/(h2-h1)*(i-h1));
							for(int j=0;j<w;j++)
								bm.SetPixel(j,i,Color.FromArgb(a,r,g,b));
						}
					}
					else
					{
						for(int i =0;i<h;i++)
						{
							a = c1.A+(int)((float)(c2.A-c1.A)/h*i);
							b = c1.B+(int)((float)(c2.B-c1.B)/h*i);
							g = c1.G+(int)((float)(c2.G-c1.G)/h*i);
							r = c1.R+(int)((float)(c2.R-c1.R)/h*i);
							for(int j=0;j<w;j++)
								bm.SetPixel(j,i,Color.FromArgb(a,r,g,b));
						}
					}
				}
				BackgroundImage = bm;
			}
			else
				BackgroundImage = null;
		}
		/// <summary>
		/// Produces the same bitmap as _Resize. A zero width or height returns early and keeps the
		/// current background image, whereas _Resize clears it.
		/// </summary>
		private void _Paint(object sender,PaintEventArgs e)
		{
			first = false;
			if(!hasXPStyle)
			{
				BackgroundImage = null;
				return;
			}
			int w = Width;
			int h = Height;
			if(w<=0 || h<=0)
				return;
			bm = new Bitmap(w,h);
			int a,r,g,b;
			if(horizon)
			{
				if(dreidim)
				{
					int w1 = (int)((float)w * 0.2);
					int w2 = (int)((float)w * 0.8);
					for(int i=0;i<w1;i++)
						for(int j=0;j<h;j++)
							bm.SetPixel(i,j,c1);
					for(int i=w2;i<w;i++)
						for(int j=0;j<h;j++)
							bm.SetPixel(i,j,c2);
					for(int i=w1;i<w2;i++)
					{
						a = c1.A+(int)((float)(c2.A-c1.A)/(w2-w1)*(i-w1));
						b = c1.B+(int)((float)(c2.B-c1.B)/(w2-w1)*(i-w1));
						g = c1.G+(int)((float)(c2.G-c1.G)/(w2-w1)*(i-w1));
						r = c1.R+(int)((float)(c2.R-c1.R)/(w2-w1)*(i-w1));
						for(int j=0;j<h;j++)
							bm.SetPixel(i,j,Color.FromArgb(a,r,g,b));
					}
				}
				else
				{
					for(int i =0;i<w;i++)
					{
						a = c1.A+(int)((float)(c2.A-c1.A)/w*i);
						b = c1.B+(int)((float)(c2.B-c1.B)/w*i);
						g = c1.G+(int)((float)(c2.G-c1.G)/w*i);
						r = c1.R+(int)((float)(c2.R-c1.R)/w*i);
						for(int j=0;j<h;j++)
							bm.SetPixel(i,j,Color.FromArgb(a,r,g,b));
					}
				}
			}
			else
			{
				if(dreidim)
				{
					int h1 = (int)((float)h * 0.2);
					int h2 = (int)((float)h * 0.8);
					for(int i=0;i<h1;i++)
						for(int j=0;j<w;j++)
							bm.SetPixel(j,i,c1);
					for(int i=h2;i<h;i++)
						for(int j=0;j<w;j++)
							bm.SetPixel(j,i,c2);
					for(int i=h1;i<h2;i++)
					{
						a = c1.A+(int)((float)(c2.A-c1.A)/(h2-h1)*(i-h1));
						b = c1.B+(int)((float)(c2.B-c1.B)/(h2-h1)*(i-h1));
						g = c1.G+(int)((float)(c2.G-c1.G)/(h2-h1)*(i-h1));
						r = c1.R+(int)((float)(c2.R-c1.R)/(h2-h1)*(i-h1));
						for(int j=0;j<w;j++)
							bm.SetPixel(j,i,Color.FromArgb(a,r,g,b));
					}
				}
				else
				{
					for(int i =0;i<h;i++)
					{
						a = c1.A+(int)((float)(c2.A-c1.A)/h*i);
						b = c1.B+(int)((float)(c2.B-c1.B)/h*i);
						g = c1.G+(int)((float)(c2.G-c1.G)/h*i);
						r = c1.R+(int)((float)(c2.R-c1.R)/h*i);
						for(int j=0;j<w;j++)
							bm.SetPixel(j,i,Color.FromArgb(a,r,g,b));
					}
				}
			}
			BackgroundImage = bm;
		}
	}
}
