/*
 * Shows a vertical, scrollable list of rows, where each row is a DXListBoxItem child holding an
 * arbitrary Item object and a label. Rows are stacked in child order, offset upward by the scroll
 * value, and the scroll range is the total row height. Selection lives on the list: SelectedItem
 * updates both rows' Selected flags, which recolour them, and raises selectedItemChanged. A row
 * selects itself on click and clears the selection when it leaves the list.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Client.Controls
{
    /// <summary>A scrolled list of DXListBoxItem rows stacked from the top; a click selects a row.</summary>
    public class DXListBox : DXControl
    {
        public DXVScrollBar ScrollBar;
        public event EventHandler<EventArgs> selectedItemChanged;
        /// <summary>
        /// Items is re-filtered from Controls on every read, so it excludes the scroll bar and
        /// follows child order.
        /// </summary>
        public IEnumerable<DXListBoxItem> Items => Controls.OfType<DXListBoxItem>();

        private DXListBoxItem _SelectedItem;
        public DXListBoxItem SelectedItem
        {
            get => _SelectedItem;
            set
            {
                // Reselecting the same row raises no event; otherwise the old row is deselected
                // before the new one is selected.
                if (_SelectedItem == value) return;
                DXListBoxItem oldValue = _SelectedItem;
                _SelectedItem = value;
                if (oldValue != null) oldValue.Selected = false;
                if (value != null) value.Selected = true;
                selectedItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public DXListBox()
        {
            BackColour = Color.FromArgb(16, 12, 8);
            Border = true;
            ScrollBar = new DXVScrollBar { Parent = this, Change = DXListBoxItem.DefaultItemHeight, HideWhenNoScroll = false };
            ScrollBar.ValueChanged += (o, e) => UpdateItems();
        }

        /// <summary>
        /// Equals compares each row's Item with the value, so null matches the first row whose Item
        /// is null; with no match, the selection is cleared.
        /// </summary>
        public void SelectItem(object item) => SelectedItem = Items.FirstOrDefault(x => Equals(x.Item, item));

        public override void OnSizeChanged(Size oValue, Size nValue)
        {
            base.OnSizeChanged(oValue, nValue);
            UpdateScrollBar();
        }

        public void UpdateScrollBar()
        {
            ScrollBar.Location = new Point(Size.Width - ScrollBar.Size.Width - 1, 1);
            ScrollBar.Size = new Size(ScrollBar.Size.Width, Math.Max(0, Size.Height - 2));
            ScrollBar.VisibleSize = Size.Height;
            // The range is the sum of row heights: three default rows give 45.
            ScrollBar.MaxValue = Items.Sum(x => x.Size.Height);
        }

        /// <summary>Stacks the rows from the top, shifted by the scroll bar.</summary>
        public void UpdateItems()
        {
            // Rows start at 1 minus the scroll value: with Value 15, the first row sits at y = -14
            // and the second at 1.
            int y = -ScrollBar.Value;
            foreach (DXListBoxItem item in Items)
            {
                item.Location = new Point(1, y + 1);
                y += item.Size.Height;
            }
        }

        public override void OnMouseWheel(MouseEventArgs e) => ScrollBar.DoMouseWheel(this, e);
    }

    public class DXListBoxItem : DXControl
    {
        public const int DefaultItemHeight = 15;
        public DXLabel Label;
        public object Item;

        private bool _Selected;
        public bool Selected
        {
            get => _Selected;
            set
            {
                if (_Selected == value) return;
                _Selected = value;
                UpdateColours();
            }
        }

        public DXListBoxItem()
        {
            Size = new Size(100, DefaultItemHeight);
            Label = new DXLabel { Parent = this, Location = new Point(3, 0), IsControl = false, ForeColour = Color.White };
        }

        public override void OnParentChanged(DXControl oValue, DXControl nValue)
        {
            base.OnParentChanged(oValue, nValue);
            if (oValue is DXListBox oldList)
            {
                // A departing row that was selected clears the list's selection, which raises
                // selectedItemChanged.
                if (oldList.SelectedItem == this) oldList.SelectedItem = null;
                oldList.UpdateScrollBar();
            }
            if (nValue is DXListBox list)
            {
                // The row width leaves room for the scroll bar plus 3 pixels: a list 200 wide with
                // a 14-wide bar gives rows 183 wide.
                Size = new Size(list.Size.Width - list.ScrollBar.Size.Width - 3, Size.Height);
                list.UpdateScrollBar();
            }
            UpdateLocation();
        }

        /// <summary>Places the row below the rows added before it.</summary>
        public void UpdateLocation()
        {
            // Sums the heights of the rows before this one, giving the same place UpdateItems
            // would.
            if (Parent is not DXListBox list) return;
            int y = -list.ScrollBar.Value;
            foreach (DXListBoxItem item in list.Items)
            {
                if (item == this) break;
                y += item.Size.Height;
            }
            Location = new Point(1, y + 1);
        }

        public virtual void UpdateColours()
        {
            // Selection takes priority over hover colour.
            BackColour = Selected ? Constants.SelectedRowBackColour : MouseControl == this ? Color.FromArgb(60, 50, 30) : Color.Empty;
        }

        public override void OnMouseEnter()
        {
            base.OnMouseEnter();
            UpdateColours();
        }

        public override void OnMouseLeave()
        {
            base.OnMouseLeave();
            UpdateColours();
        }

        public override void OnMouseClick(MouseEventArgs e)
        {
            // A disabled row ignores the click entirely, including the base handling.
            if (!Enabled) return;
            // Selection is set before the base handling, so anything it triggers sees the row
            // already selected.
            if (Parent is DXListBox list) list.SelectedItem = this;
            base.OnMouseClick(e);
        }
    }
}
