// Stand-in for the commercial Crownwood.DotNetMagic UI library, written from the callers in this
// project, built on Windows Forms: shared enums, theme colours and the collection type.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle { IDE, Office2003 }
    public enum TextEdge { Right, Bottom }
    public enum LayoutDirection { Horizontal }

    /// <summary>Theme colours, derived from the system colours.</summary>
    public class ThemeColorHelper
    {
        public Color BaseColor() => SystemColors.Control;
        public Color BaseColor1() => Blend(SystemColors.Control, SystemColors.Window, 0.5);
        public Color BaseColor2() => Blend(SystemColors.Control, SystemColors.Window, 0.8);
        public Color DarkBaseColor() => SystemColors.ControlDark;
        public Color DarkBaseColor2() => SystemColors.ControlDarkDark;
        public Color CaptionColor1() => Blend(SystemColors.Control, SystemColors.ActiveCaption, 0.25);
        public Color CaptionColor2() => Blend(SystemColors.Control, SystemColors.ActiveCaption, 0.6);

        static Color Blend(Color a, Color b, double t) =>
            Color.FromArgb((int)(a.R + (b.R - a.R) * t), (int)(a.G + (b.G - a.G) * t), (int)(a.B + (b.B - a.B) * t));
    }

    /// <summary>A list that tells its owner about every item put in or taken out.</summary>
    public class NotifyCollection<T> : Collection<T>
    {
        readonly Action<int, T> inserted, removed;

        internal NotifyCollection(Action<int, T> inserted, Action<int, T> removed)
        {
            this.inserted = inserted;
            this.removed = removed;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            inserted(index, item);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            removed(index, item);
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveAt(Count - 1);
        }

        protected override void SetItem(int index, T item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }
    }
}

// Namespaces the callers import without using anything from them.
namespace Crownwood.DotNetMagic.Docking { internal class Placeholder { } }
namespace Crownwood.DotNetMagic.Forms { internal class Placeholder { } }
namespace Crownwood.DotNetMagic.TaskDialog { internal class Placeholder { } }
