/*
 * Manages a set of pages where only the selected page is visible, each page owning a button laid
 * out in a row along the top. Making a DXTab a child of the control calls AddTab, which parents
 * its button and sizes the page below the button row; leaving calls RemoveTab. ArrangeTabs places
 * buttons left to right from MarginLeft. SelectedTab shows one page and recolours every button.
 */
using System.Drawing;

namespace Client.Controls
{
    /// <summary>Holds tabs; their buttons sit in a row along the top and a click shows that tab alone.</summary>
    public class DXTabControl : DXControl
    {
        public int MarginLeft;
        public event EventHandler<EventArgs> SelectedTabChanged;
        public IEnumerable<DXTab> Tabs => Controls.OfType<DXTab>();

        private DXTab _SelectedTab;
        public DXTab SelectedTab
        {
            get => _SelectedTab;
            set
            {
                if (_SelectedTab == value) return;
                _SelectedTab = value;
                foreach (DXTab tab in Tabs.ToArray())
                {
                    // Every tab is updated, so a null value hides all pages.
                    tab.Visible = tab == value;
                    tab.TabButton.BackColour = tab == value ? Color.FromArgb(110, 85, 40) : Color.Empty;
                    tab.TabButton.Label.ForeColour = tab == value ? Constants.ActiveTabColour : Constants.InactiveTabColour;
                }
                SelectedTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>A new tab fills the area below the buttons; the first one is shown.</summary>
        public void AddTab(DXTab tab)
        {
            tab.TabButton.Parent = this;
            tab.Location = new Point(0, TabHeight);
            tab.Size = new Size(Size.Width, Math.Max(0, Size.Height - TabHeight));
            // The first tab added is selected; later ones start hidden with the inactive colour.
            if (SelectedTab == null) SelectedTab = tab;
            else
            {
                tab.Visible = false;
                tab.TabButton.Label.ForeColour = Constants.InactiveTabColour;
            }
            ArrangeTabs();
        }

        public void RemoveTab(DXTab tab)
        {
            tab.TabButton.Parent = null;
            // If the removed tab was selected, selection moves to the first tab Tabs returns.
            if (SelectedTab == tab) SelectedTab = Tabs.FirstOrDefault();
            ArrangeTabs();
        }

        public void ArrangeTabs()
        {
            int x = MarginLeft;
            foreach (DXTab tab in Tabs)
            {
                DXButton button = tab.TabButton;
                // Widening a button re-enters ArrangeTabs through its SizeChanged handler, which
                // then finds the width met. Hidden buttons take no space: with MarginLeft 0 and
                // 80-wide buttons, the second visible one lands at 81.
                if (button.Size.Width < tab.MinimumTabWidth) button.Size = new Size(tab.MinimumTabWidth, button.Size.Height);
                button.Location = new Point(x, 0);
                if (button.Visible) x += button.Size.Width + 1;
            }
        }

        public override void OnSizeChanged(Size oValue, Size nValue)
        {
            base.OnSizeChanged(oValue, nValue);
            // Pages follow the control's size less TabHeight, never below zero.
            foreach (DXTab tab in Tabs.ToArray())
                tab.Size = new Size(nValue.Width, Math.Max(0, nValue.Height - TabHeight));
        }
    }

    /// <summary>A page of a DXTabControl with its button.</summary>
    public class DXTab : DXControl
    {
        public DXButton TabButton;
        public int MinimumTabWidth;

        public DXTab()
        {
            BackColour = Color.FromArgb(24, 16, 12);
            TabButton = new DXButton { Size = new Size(80, TabHeight), Border = true };
            TabButton.MouseClick += (o, e) => { if (Parent is DXTabControl tabControl) tabControl.SelectedTab = this; };
            TabButton.SizeChanged += (o, e) => (Parent as DXTabControl)?.ArrangeTabs();
        }

        public override void OnParentChanged(DXControl oValue, DXControl nValue)
        {
            base.OnParentChanged(oValue, nValue);
            (oValue as DXTabControl)?.RemoveTab(this);
            (nValue as DXTabControl)?.AddTab(this);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The button is parented to the tab control, not the page, so it is disposed here
            // along with the page.
            if (disposing) TabButton.Dispose();
        }
    }
}
