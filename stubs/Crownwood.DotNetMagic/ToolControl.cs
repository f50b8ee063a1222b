// Stand-in for the commercial Crownwood.DotNetMagic UI library, written from the callers in this
// project, built on Windows Forms: a tool bar of button commands, and a plain styled button.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls.Command;

namespace Crownwood.DotNetMagic.Controls.Command
{
    /// <summary>An entry of a ToolControl, shown by a tool strip item.</summary>
    public abstract class CommandBase : Component
    {
        internal abstract ToolStripItem Item { get; }
        public object Tag { get; set; }
        public bool Enabled { get => Item.Enabled; set => Item.Enabled = value; }
        public bool Visible { get => Item.Available; set => Item.Available = value; }
    }

    /// <summary>A tool bar button; raises Click with itself as sender.</summary>
    public class ButtonCommand : CommandBase
    {
        readonly ToolStripButton button = new ToolStripButton();

        public ButtonCommand()
        {
            button.Click += (s, e) => Click?.Invoke(this, e);
        }

        public event EventHandler Click;

        internal override ToolStripItem Item => button;
        public string Text { get => button.Text; set => button.Text = value; }
        public Image Image { get => button.Image; set => button.Image = value; }

        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class SeparatorCommand : CommandBase
    {
        readonly ToolStripSeparator separator = new ToolStripSeparator();
        internal override ToolStripItem Item => separator;
    }
}

namespace Crownwood.DotNetMagic.Controls
{
    /// <summary>A tool bar of the size given, showing its Commands; TextEdge puts the text beside or below the image.</summary>
    public class ToolControl : ToolStrip, ISupportInitialize
    {
        TextEdge textEdge;

        public ToolControl()
        {
            Commands = new NotifyCollection<CommandBase>((i, c) => { Items.Insert(i, c.Item); Arrange(c.Item); }, (i, c) => Items.Remove(c.Item));
            GripStyle = ToolStripGripStyle.Hidden;
            AutoSize = false; // keeps the designer's height, which leaves room for text below images
        }

        public NotifyCollection<CommandBase> Commands { get; }

        public TextEdge TextEdge
        {
            get => textEdge;
            set { textEdge = value; foreach (ToolStripItem item in Items) Arrange(item); }
        }

        void Arrange(ToolStripItem item) =>
            item.TextImageRelation = textEdge == TextEdge.Bottom ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A flat button, as the callers use it.</summary>
    public class ButtonWithStyle : Button
    {
        public ButtonWithStyle()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }
    }
}
