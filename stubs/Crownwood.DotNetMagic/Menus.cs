// Stand-in for the commercial Crownwood.DotNetMagic UI library, written from the callers in this
// project, built on Windows Forms: a menu bar, menu commands and a popup menu.
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Menus
{
    public enum Animation { SystemDefault }

    /// <summary>A menu entry; its MenuCommands form its submenu, a Text of "-" shows a separator.</summary>
    public class MenuCommand : ToolStripMenuItem
    {
        public MenuCommand() : this("") { }

        public MenuCommand(string text) : this(text, null) { }

        public MenuCommand(string text, EventHandler clickHandler) : base(text, null, clickHandler)
        {
            MenuCommands = CommandsOf(DropDownItems);
        }

        public NotifyCollection<MenuCommand> MenuCommands { get; }
        public string Description { get; set; }

        /// <summary>The entry's own visibility, whether or not its menu is open.</summary>
        public new bool Visible { get => Available; set => Available = value; }

        internal static NotifyCollection<MenuCommand> CommandsOf(ToolStripItemCollection items) =>
            new NotifyCollection<MenuCommand>((i, c) => items.Insert(i, c.Text == "-" ? new ToolStripSeparator() : (ToolStripItem)c), (i, c) => items.RemoveAt(i));
    }

    /// <summary>A menu bar showing its MenuCommands.</summary>
    public class MenuControl : MenuStrip
    {
        public MenuControl()
        {
            MenuCommands = MenuCommand.CommandsOf(Items);
        }

        public NotifyCollection<MenuCommand> MenuCommands { get; }
        public bool AllowLayered { get; set; }
        public Animation AnimateStyle { get; set; }
        public int AnimateTime { get; set; }
        public LayoutDirection Direction { get; set; }
        public Color HighlightTextColor { get; set; }
        public bool IgnoreF10 { get; set; }
        public VisualStyle Style { get; set; }
    }

    /// <summary>A context menu of MenuCommands, opened at a screen point.</summary>
    public class PopupMenu : ContextMenuStrip
    {
        public PopupMenu()
        {
            MenuCommands = MenuCommand.CommandsOf(Items);
        }

        public NotifyCollection<MenuCommand> MenuCommands { get; }

        public void TrackPopup(Point screenPos) => Show(screenPos);
    }
}
