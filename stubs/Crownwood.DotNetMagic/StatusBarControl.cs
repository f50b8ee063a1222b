// Stand-in for the commercial Crownwood.DotNetMagic UI library, written from the callers in this
// project, built on Windows Forms: a status bar whose panels show their text side by side.
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
    /// <summary>Lays its StatusPanels out left to right; Spring panels share the spare width.</summary>
    public class StatusBarControl : Panel
    {
        public StatusBarControl()
        {
            StatusPanels = new NotifyCollection<StatusPanel>((i, p) => { Controls.Add(p); PerformLayout(); }, (i, p) => Controls.Remove(p));
            Dock = DockStyle.Bottom;
            Height = 22;
        }

        public NotifyCollection<StatusPanel> StatusPanels { get; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int rest = ClientSize.Width - 2 - 2 * StatusPanels.Count, springs = 0;
            foreach (StatusPanel p in StatusPanels)
                if (p.AutoSizing == StatusBarPanelAutoSize.Spring) springs++; else rest -= WidthOf(p);
            int x = 2;
            foreach (StatusPanel p in StatusPanels)
            {
                int w = p.AutoSizing == StatusBarPanelAutoSize.Spring ? Math.Max(0, rest / springs) : WidthOf(p);
                p.SetBounds(x, 2, w, Math.Max(0, ClientSize.Height - 4));
                x += w + 2;
            }
        }

        static int WidthOf(StatusPanel p) =>
            p.AutoSizing == StatusBarPanelAutoSize.Contents ? TextRenderer.MeasureText(p.Text, p.Font).Width + 8 : p.RequestedWidth;
    }

    /// <summary>A sunken panel drawing its Text with the given Alignment.</summary>
    public class StatusPanel : Panel
    {
        public StatusPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public StatusBarPanelAutoSize AutoSizing { get; set; } = StatusBarPanelAutoSize.None;
        public int RequestedWidth { get; set; } = 100;
        public StringAlignment Alignment { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.SunkenOuter);
            using (var format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = Alignment, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            using (var brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text, Font, brush, new RectangleF(3, 0, Width - 6, Height), format);
        }
    }
}
