/*
 * Stacks DXConfigSection children vertically inside a tab and scrolls them by moving each
 * section's Location by a shared ScrollOffsetY. The scroll bar, the mouse wheel and relayout each
 * change that offset, clamp it to a range, then call ApplySectionLocations. Sections are drawn
 * before other children, and the tab disposes its sections. Shared colour constants follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Client.Controls
{
    public sealed class DXConfigTab : DXTab
    {
        public int ScrollOffsetY;
        public DXVScrollBar ScrollBar;
        public List<DXConfigSection> Sections = new List<DXConfigSection>();

        public DXConfigTab()
        {
            PassThrough = false;
            ScrollBar = new DXVScrollBar
            {
                Parent = this,
                MinValue = 0,
                Change = 10,
                HideWhenNoScroll = false,
                Visible = false
            };
            ScrollBar.ValueChanged += (o, e) =>
            {
                // RelayoutSections and OnMouseWheel set ScrollBar.Value to an offset they have
                // already applied, so any event that follows stops here.
                if (ScrollOffsetY == ScrollBar.Value) return;
                ScrollOffsetY = ScrollBar.Value;
                ApplySectionLocations();
            };
        }

        public override void OnSizeChanged(Size oValue, Size nValue)
        {
            base.OnSizeChanged(oValue, nValue);
            if (ScrollBar != null && !ScrollBar.IsDisposed)
            {
                // Keeps a 14-pixel-wide bar on the right edge; Math.Max keeps the X position from
                // going negative when the tab is narrower than the bar.
                ScrollBar.Location = new Point(Math.Max(0, Size.Width - 14), 0);
                ScrollBar.Size = new Size(14, Math.Max(0, Size.Height));
                ScrollBar.BringToFront();
            }
            RelayoutSections();
        }

        public void AddSection(DXConfigSection newSection)
        {
            Sections.Add(newSection);
            RelayoutSections();
        }

        public void RelayoutSections()
        {
            var totalHeight = Sections.Where(x => x != null && !x.IsDisposed).Sum(x => x.Size.Height);
            // Allows 10 pixels of slack at the bottom. For example, sections of 300 and 200 in a
            // 400-high tab give totalHeight 500 and maxScroll 110.
            int maxScroll = Math.Max(0, totalHeight - Size.Height + 10);
            // Re-clamps after a resize or a new section. In the example above, an offset of 150
            // becomes 110.
            ScrollOffsetY = Math.Min(Math.Max(ScrollOffsetY, 0), maxScroll);
            ApplySectionLocations();
            if (ScrollBar == null || ScrollBar.IsDisposed) return;
            ScrollBar.VisibleSize = Math.Max(0, Size.Height);
            // Never below VisibleSize. The example gives MaxValue 510 against VisibleSize 400.
            ScrollBar.MaxValue = Math.Max(ScrollBar.VisibleSize, totalHeight + 10);
            ScrollBar.Value = ScrollOffsetY;
            // Hidden whenever the content plus slack fits the tab.
            ScrollBar.Visible = maxScroll > 0;
            ScrollBar.BringToFront();
        }

        private void ApplySectionLocations()
        {
            // Starts above the top edge by the offset. Null or disposed sections are skipped and
            // leave no gap.
            int totalY = -ScrollOffsetY;
            foreach (var section in Sections)
            {
                if (section == null || section.IsDisposed) continue;
                section.Location = new Point(0, totalY);
                totalY += section.Size.Height;
            }
        }

        public override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // A delta of one MouseWheelScrollDelta moves 10 pixels, and smaller deltas truncate to
            // zero. A positive delta lowers the offset.
            int scrollDelta = (e.Delta / SystemInformation.MouseWheelScrollDelta) * 10;
            var totalHeight = Sections.Where(x => x != null && !x.IsDisposed).Sum(x => x.Size.Height);
            int maxScroll = Math.Max(0, totalHeight - Size.Height + 10);
            int newScroll = Math.Min(Math.Max(ScrollOffsetY - scrollDelta, 0), maxScroll);
            if (newScroll == ScrollOffsetY) return;
            ScrollOffsetY = newScroll;
            ApplySectionLocations();
            if (ScrollBar != null && !ScrollBar.IsDisposed) ScrollBar.Value = ScrollOffsetY;
        }

        protected override void DrawChildControls()
        {
            // Sections are skipped in the second loop, so those also in Controls are not drawn
            // twice.
            foreach (var section in Sections) DrawConfigChild(section);
            foreach (DXControl control in this.Controls)
            {
                if (control is DXConfigSection) continue;
                DrawConfigChild(control);
            }
        }

        private static void DrawConfigChild(DXControl control)
        {
            // Controls that are hidden or have an empty display area are not drawn.
            if (control == null || !control.IsVisible || control.DisplayArea.Width <= 0 || control.DisplayArea.Height <= 0) return;
            control.Draw();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Sections are disposed only on explicit disposal, after the base class.
            if (!disposing) return;
            foreach (var section in Sections)
            {
                if (section == null || section.IsDisposed) continue;
                section.Dispose();
            }
            Sections.Clear();
        }
    }

    public static class Constants
    {
        public static readonly Color ActiveTabColour = Color.White;
        public static readonly Color InactiveTabColour = Color.FromArgb(123, 105, 66);
        public static readonly Color TextColour = Color.White;
        public static readonly Color PrimaryColour = Color.FromArgb(198, 166, 99);
        public static readonly Color RowBackColour = Color.FromArgb(25, 20, 0);
        public static readonly Color SelectedRowBackColour = Color.FromArgb(80, 80, 125);
        public static readonly Color InactiveBorderColour = Color.FromArgb(99, 83, 50);
        public static readonly Color WindowBackColour = Color.FromArgb(16, 8, 8);
    }
}
