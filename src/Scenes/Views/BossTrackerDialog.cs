/*
 * Shows boss tracker entries in four tabs, one per category, each with a fixed pool of eleven row
 * controls scrolled over a filtered, sorted list. Becoming visible or pressing a tab's refresh
 * button queues a BossTrackerRequest, and SetEntries takes a list of entries, splits it by
 * category with alive entries first and then by name, resets each scroll bar and repaints. The
 * four dictionaries keyed by category are filled together in CreateTab, so every category with a
 * tab also has a scroll bar, a row pool and a filtered list. RefreshCategory maps the scroll bar's
 * value to list indices, and each BossTrackerRow fills and colours itself when its Info changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using C = Library.Network.ClientPackets;

namespace Client.Scenes.Views
{
    public sealed class BossTrackerDialog : DXWindow
    {
        public DXTabControl TabControl;

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        private readonly Dictionary<BossTrackerCategory, DXTab> _tabs = new Dictionary<BossTrackerCategory, DXTab>();
        private readonly Dictionary<BossTrackerCategory, DXVScrollBar> _scrollBars = new Dictionary<BossTrackerCategory, DXVScrollBar>();
        private readonly Dictionary<BossTrackerCategory, BossTrackerRow[]> _rows = new Dictionary<BossTrackerCategory, BossTrackerRow[]>();
        private readonly Dictionary<BossTrackerCategory, List<ClientBossTrackerInfo>> _filtered = new Dictionary<BossTrackerCategory, List<ClientBossTrackerInfo>>();

        /// <summary>
        /// Never null: it starts empty and SetEntries substitutes an empty list for null.
        /// </summary>
        public List<ClientBossTrackerInfo> Entries = new List<ClientBossTrackerInfo>();

        public BossTrackerDialog()
        {
            TitleLabel.Text = CEnvir.Language.BossTrackerTitle;
            SetClientSize(new Size(640, 500));

            TabControl = new DXTabControl
            {
                Parent = this,
                Size = ClientArea.Size,
                Location = ClientArea.Location,
            };

            CreateTab(BossTrackerCategory.Bosses, CEnvir.Language.BossTrackerBossesTab);
            CreateTab(BossTrackerCategory.Subbosses, CEnvir.Language.BossTrackerSubBossesTab);
            CreateTab(BossTrackerCategory.WorldBosses, CEnvir.Language.BossTrackerWorldBossesTab);
            CreateTab(BossTrackerCategory.SpecialMobs, CEnvir.Language.BossTrackerSpecialMobsTab);
        }

        public override void OnVisibleChanged(bool oValue, bool nValue)
        {
            base.OnVisibleChanged(oValue, nValue);

            // Only the hidden-to-visible transition requests fresh data; hiding does nothing.
            if (!nValue) return;
            RequestRefresh();
        }

        /// <summary>
        /// Must run for a category before SetEntries or RefreshCategory touch it, since both index
        /// the per-category dictionaries directly and a missing key would throw.
        /// </summary>
        private void CreateTab(BossTrackerCategory category, string title)
        {
            DXTab tab = new DXTab
            {
                Parent = TabControl,
                TabButton = { Label = { Text = title }, Size = new Size(130, TabHeight) },
                Border = true,
            };
            _tabs[category] = tab;
            _filtered[category] = new List<ClientBossTrackerInfo>();

            DXControl statusArea = new DXControl
            {
                Parent = tab,
                Size = new Size(tab.Size.Width - 20, 26),
                Location = new Point(10, 10),
                Border = true,
                BorderColour = Color.FromArgb(198, 166, 99),
            };
            DXLabel legend = new DXLabel();
            legend.Parent = statusArea;
            legend.Location = new Point(8, 5);
            legend.Text = CEnvir.Language.BossTrackerLegend;
            legend.ForeColour = Color.FromArgb(198, 166, 99);

            // Placed 90 px from the status area's right edge, so the 80 px button keeps a 10 px
            // margin.
            DXButton refreshButton = new DXButton
            {
                Parent = statusArea,
                Size = new Size(80, SmallButtonHeight),
                Location = new Point(statusArea.Size.Width - 90, 2),
                ButtonType = ButtonType.SmallButton,
                Label = { Text = CEnvir.Language.BossTrackerRefreshButton },
            };
            refreshButton.MouseClick += (o, e) => RequestRefresh();

            DXLabel nameHeader = new DXLabel();
            nameHeader.Parent = tab;
            nameHeader.Location = new Point(15, 42);
            nameHeader.Text = CEnvir.Language.BossTrackerNameColumn;
            nameHeader.ForeColour = Color.FromArgb(198, 166, 99);

            DXLabel mapHeader = new DXLabel();
            mapHeader.Parent = tab;
            mapHeader.Location = new Point(260, 42);
            mapHeader.Text = CEnvir.Language.BossTrackerMapColumn;
            mapHeader.ForeColour = Color.FromArgb(198, 166, 99);

            DXLabel statusHeader = new DXLabel();
            statusHeader.Parent = tab;
            statusHeader.Location = new Point(545, 42);
            statusHeader.Text = CEnvir.Language.BossTrackerStatusColumn;
            statusHeader.ForeColour = Color.FromArgb(198, 166, 99);

            // Rows sit 36 px apart but are 34 px tall, leaving a 2 px gap; eleven rows starting at
            // y 60 put the last at 60 + 10 × 36 = 420.
            const int rowHeight = 36;

            int viewport = 11;

            BossTrackerRow[] rows = new BossTrackerRow[viewport];
            _rows[category] = rows;

            // VisibleSize equals the row count, so the bar treats eleven entries as one screen.
            DXVScrollBar scrollBar = new DXVScrollBar
            {
                Parent = tab,
                Location = new Point(606, 61),
                Size = new Size(14, tab.Size.Height - 73),
                VisibleSize = rows.Length,
                Change = 3,
            };
            // The lambda captures this tab's category, so scrolling one tab refreshes only that
            // tab's rows.
            scrollBar.ValueChanged += (o, e) => RefreshCategory(category);
            _scrollBars[category] = scrollBar;

            for (int j = 0; j < rows.Length; j++)
            {
                rows[j] = new BossTrackerRow
                {
                    Parent = tab,
                    Location = new Point(10, 60 + j * rowHeight),
                };
                // Rows forward wheel events to the scroll bar so the list scrolls with the pointer
                // over the rows, not only over the bar.
                rows[j].MouseWheel += scrollBar.DoMouseWheel;
            }
        }

        private void RequestRefresh()
        {
            // This only queues the request; the rows change once SetEntries is called with new
            // data.
            CEnvir.Enqueue(new C.BossTrackerRequest());
        }

        public void SetEntries(List<ClientBossTrackerInfo> list)
        {
            Entries = list ?? new List<ClientBossTrackerInfo>();

            foreach (BossTrackerCategory category in _tabs.Keys.ToList())
            {
                // OrderByDescending on the bool puts alive (true) entries before dead ones, with
                // ties sorted by name; entries whose category has no tab appear in no list.
                _filtered[category] = Entries
                    .Where(x => x.Category == category)
                    .OrderByDescending(x => x.Alive)
                    .ThenBy(x => x.Name)
                    .ToList();

                // Each list is new, so the view returns to the top; RefreshCategory is also called
                // directly so the rows update whether or not setting Value raised ValueChanged.
                _scrollBars[category].Value = 0;
                RefreshCategory(category);
            }
        }

        private void RefreshCategory(BossTrackerCategory category)
        {
            List<ClientBossTrackerInfo> list = _filtered[category];
            BossTrackerRow[] rows = _rows[category];
            DXVScrollBar scrollBar = _scrollBars[category];

            // MaxValue follows the entry count of the current list.
            scrollBar.MaxValue = list.Count;

            for (int index = 0; index < rows.Length; index++)
            {
                // With 15 entries and Value 6, rows 0 to 8 show entries 6 to 14, and rows 9 and 10
                // fall past the end and are hidden.
                int realIndex = index + scrollBar.Value;
                if (realIndex >= list.Count)
                {
                    rows[index].Info = null;
                    // Visible is cleared here as well, because the Info setter returns early when
                    // Info is already null and would leave a never-filled row showing.
                    rows[index].Visible = false;
                }
                else
                {
                    // Assigning non-null Info makes the row visible again through RefreshInfo.
                    rows[index].Info = list[realIndex];
                }
            }
        }
    }

    /// <summary>
    /// One 590 × 34 row showing name, maps and status; its labels change only through the Info
    /// setter.
    /// </summary>
    public sealed class BossTrackerRow : DXControl
    {
        public DXLabel NameLabel;
        public DXLabel MapLabel;
        public DXLabel StatusLabel;

        private ClientBossTrackerInfo _Info;
        public ClientBossTrackerInfo Info
        {
            get { return _Info; }
            set
            {
                // This is a reference comparison, so assigning the same object skips the refresh
                // even if its fields have changed.
                if (_Info == value) return;
                _Info = value;
                RefreshInfo();
            }
        }

        public BossTrackerRow()
        {
            Size = new Size(590, 34);
            DrawTexture = true;
            Border = true;
            BorderColour = Color.FromArgb(65, 50, 20);
            BackColour = Color.FromArgb(25, 20, 0);

            NameLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(10, 9),
                IsControl = false,
            };

            MapLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(250, 9),
                IsControl = false,
                ForeColour = Color.Silver,
            };

            StatusLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(535, 9),
                IsControl = false,
            };
        }

        private void RefreshInfo()
        {
            // Null Info hides the row and leaves the old label text in place.
            if (Info == null)
            {
                Visible = false;
                return;
            }

            Visible = true;
            NameLabel.Text = Info.Name;
            MapLabel.Text = Info.Maps;
            StatusLabel.Text = Info.Alive ? CEnvir.Language.BossTrackerAliveStatus : CEnvir.Language.BossTrackerDeadStatus;

            // Alive entries colour the name and status lime green and dead ones red, while the map
            // text always stays silver.
            Color statusColor = Info.Alive ? Color.LimeGreen : Color.Red;
            NameLabel.ForeColour = statusColor;
            StatusLabel.ForeColour = statusColor;
            MapLabel.ForeColour = Color.Silver;
        }
    }
}
