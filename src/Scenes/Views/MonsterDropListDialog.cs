/*
 * Shows a two-tab browser over the client's drop tables. The monster tab lists monsters that have
 * at least one usable drop and shows their stats, resistances, affinity, a standing animation and
 * respawn maps. The item tab lists dropped items and, for the chosen item, the monsters and maps
 * it comes from with chance and amount. Both tabs work the same way: a search fills a backing list
 * (_data or _itemData), a fixed pool of row controls is rebound to a window of that list whenever
 * the scrollbar moves, and clicking a row binds the right-hand detail panel. Respawn and
 * drop-source rows are instead created per selection and disposed on the next one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Models;
using Client.UserModels;
using Library;
using Library.SystemModels;
using Shared.Rendering;

namespace Client.Scenes.Views
{
    /// <summary>
    /// Window holding both atlas tabs; the lists are filled lazily on first show rather than in the
    /// constructor.
    /// </summary>
    public sealed class MonsterDropListDialog : DXWindow
    {
        /// <summary>
        /// Set the first time the window becomes visible, so the initial searches run once only;
        /// later shows keep whatever list and selection the user left.
        /// </summary>
        private bool _initialized;

        private DXTabControl _tabControl;
        private DXTab _monsterTab;
        private DXTab _itemTab;

        private DXTextBox _searchBox;
        private DXButton _searchButton;
        private MonsterRowHeader _header;
        private DXVScrollBar _scroll;
        /// <summary>
        /// Fixed pool of list rows sized to the list area; RefreshList rebinds them to the slice of
        /// _data that starts at the scroll value, rather than creating one control per monster.
        /// </summary>
        private MonsterRow[] _rows;

        private DXControl _rightPanel;
        private DXLabel _nameLabel, _levelLabel, _typeLabel;

        private DXAnimatedControl _anim;

        private DXLabel _statsTitle;
        private DXImageControl _affinityIcon;
        private DXLabel _affinityLabel;

        private DXLabel _respawnTitle;
        private DXControl _respawnContainer;
        private DXVScrollBar _respawnScroll;

        private readonly List<DXLabel> _statLines = new();
        /// <summary>
        /// One entry per resistance stat, built only when the GameInter library is loaded;
        /// FillResistances walks it to update each value label, so an empty list simply means no
        /// resistance display.
        /// </summary>
        private readonly List<(Stat stat, DXImageControl icon, DXLabel value)> _resistControls = new();
        /// <summary>
        /// Rows of the respawn table for the current monster; AddRespawnInfo disposes and rebuilds
        /// them on each selection.
        /// </summary>
        private readonly List<DXControl> _respawnRows = new();
        /// <summary>
        /// Filtered, name-sorted monsters from the last search; the list rows and the scrollbar
        /// index into it.
        /// </summary>
        private readonly List<MonsterInfo> _data = new();
        private MonsterInfo _selected;

        private DXTextBox _itemSearchBox;
        private DXButton _itemSearchButton;
        private ItemRowHeader _itemHeader;
        private DXVScrollBar _itemScroll;
        /// <summary>
        /// Ten reused item rows, rebound by RefreshItemList in the same way as the monster rows.
        /// </summary>
        private ItemAtlasRow[] _itemRows;

        private DXControl _itemRightPanel;
        private DXItemCell _itemCell;
        private DXLabel _itemNameLabel, _itemRarityLabel, _itemTypeLabel, _itemReqLabel;
        private readonly List<DXLabel> _itemStatLines = new();
        private DXLabel _itemDropsTitle;
        private DXControl _itemDropsContainer;
        private DXVScrollBar _itemDropsScroll;
        /// <summary>
        /// Drop-source rows for the selected item; ClearItemDropRows disposes them before each
        /// rebuild.
        /// </summary>
        private readonly List<ItemDropLocationRow> _itemDropRows = new();
        /// <summary>
        /// Filtered, name-sorted items from the last item search.
        /// </summary>
        private readonly List<ItemInfo> _itemData = new();
        private ItemInfo _selectedItem;

        public override WindowType Type => WindowType.MailBox;
        public override bool CustomSize => false;

        public override bool AutomaticVisibility => true;

        public MonsterDropListDialog()
        {
            TitleLabel.Text = CEnvir.Language.AtlasDialogTitle;
            TitleLabel.ForeColour = Color.Gold;
            TitleLabel.Font = new Font("Georgia", 12F, FontStyle.Bold);
            HasFooter = false;

            // The tab control below takes its size and position from ClientArea, so the client
            // size has to be set first.
            SetClientSize(new Size(620, 570));

            _tabControl = new DXTabControl
            {
                Parent = this,
                Size = ClientArea.Size,
                Location = ClientArea.Location,
                MarginLeft = 8,
                Border = false
            };

            _monsterTab = new DXTab
            {
                Parent = _tabControl,
                TabButton =
                {
                    Label = { Text = CEnvir.Language.AtlasDialogMonsterTab },
                    Size = new Size(120, DXControl.TabHeight)
                },
                BackColour = Color.Empty,
                Border = false
            };

            _itemTab = new DXTab
            {
                Parent = _tabControl,
                TabButton =
                {
                    Label = { Text = CEnvir.Language.AtlasDialogItemDropCheckTab },
                    Size = new Size(135, DXControl.TabHeight)
                },
                BackColour = Color.Empty,
                Border = false
            };

            // Each builder lays out controls relative to its tab's size, so both tabs must exist
            // before building; no data is loaded here, that waits for the first show.
            BuildMonsterTab();
            BuildItemTab();
        }

        /// <summary>
        /// Maps the fixed English element keys used in this class to the localized status names;
        /// any other string comes back unchanged, so a mistyped key shows the raw English word
        /// instead of failing.
        /// </summary>
        private static string ElementHint(string english)
        {
            switch (english)
            {
                case "Physical": return CEnvir.Language.CommonStatusPhysical;
                case "Fire": return CEnvir.Language.CommonStatusFire;
                case "Ice": return CEnvir.Language.CommonStatusIce;
                case "Lightning": return CEnvir.Language.CommonStatusLightning;
                case "Wind": return CEnvir.Language.CommonStatusWind;
                case "Holy": return CEnvir.Language.CommonStatusHoly;
                case "Dark": return CEnvir.Language.CommonStatusDark;
                case "Phantom": return CEnvir.Language.CommonStatusPhantom;
                default: return english;
            }
        }

        private void BuildMonsterTab()
        {
            var searchBar = new DXControl { Parent = _monsterTab, Size = new Size(_monsterTab.Size.Width - 16, 26), Location = new Point(8, 8), Border = true, BorderColour = Color.FromArgb(198, 166, 99) };

            var searchLabel = new DXLabel { Parent = searchBar, Location = new Point(5, 5), Text = CEnvir.Language.AtlasDialogMonsterSearchLabel };

            _searchBox = new DXTextBox { Parent = searchBar, Size = new Size(170, 20), Location = new Point(searchLabel.Location.X + searchLabel.Size.Width + 5, searchLabel.Location.Y) };
            // Enter in the search box runs the search; marking the key handled stops the text box
            // from processing the carriage return itself.
            _searchBox.TextBox.KeyPress += (s, e) =>
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    DoSearch();
                }
            };
            _searchButton = new DXButton
            {
                Parent = searchBar,
                Size = new Size(80, DXControl.SmallButtonHeight),
                Location = new Point(_searchBox.Location.X + _searchBox.Size.Width + 15, searchLabel.Location.Y - 1),
                ButtonType = ButtonType.SmallButton
            };
            _searchButton.Label.Text = CEnvir.Language.AtlasDialogSearchButton;
            _searchButton.MouseClick += (_, _) => DoSearch();

            _header = new MonsterRowHeader { Parent = _monsterTab, Location = new Point(8, searchBar.Location.Y + searchBar.Size.Height + 6) };

            var listArea = new DXControl
            {
                Parent = _monsterTab,
                Location = new Point(8, _header.Location.Y + _header.Size.Height + 2),
                Size = new Size(180, _monsterTab.Size.Height - (_header.Location.Y + _header.Size.Height + 12))
            };

            // Rows are 20 pixels tall on a 21-pixel pitch, and the +1 counts a final row whose
            // trailing 1-pixel gap would fall outside the area; a 440-pixel list area gives 441 /
            // 21 = 21 rows, a 419-pixel one gives 20.
            int _rowCount = (listArea.Size.Height + 1) / 21;
            _rows = new MonsterRow[_rowCount];
            for (int i = 0; i < _rowCount; i++)
            {
                // The loop variable is copied per iteration so each handler closure reads its own
                // row, not the value the loop variable ends with.
                int idx = i;
                _rows[idx] = new MonsterRow { Parent = listArea, Location = new Point(0, 21 * i), Visible = false };
                _rows[idx].MouseClick += (o, e) =>
                {
                    // A single click shows the monster in the right panel; rows bound to nothing
                    // are ignored.
                    if (_rows[idx].Monster != null) BindRightPanel(_rows[idx].Monster);
                };
                // A double click hands the monster to the game scene's drop-items box; with no
                // game scene the null-conditional call does nothing.
                _rows[idx].MouseDoubleClick += (o, e) => { if (_rows[idx].Monster != null) GameScene.Game?.MonsterDropItemsBox.Bind(_rows[idx].Monster); };
                // Wheel events over a row are forwarded to the list scrollbar, so scrolling works
                // whether the pointer is over a row or over the bare tab.
                _rows[idx].MouseWheel += (o, e) => _scroll?.DoMouseWheel(o, e);
            }

            // VisibleSize equals the number of row controls, so the scroll value is the index of
            // the first monster shown; each wheel step moves three rows.
            _scroll = new DXVScrollBar { Parent = _monsterTab, Size = new Size(14, listArea.Size.Height), VisibleSize = _rowCount, Change = 3 };
            _scroll.Location = new Point(listArea.Location.X + listArea.Size.Width + 2, listArea.Location.Y);
            _scroll.ValueChanged += (_, _) => RefreshList();
            _monsterTab.MouseWheel += _scroll.DoMouseWheel;

            // The detail panel takes the width right of the scrollbar less a margin and the list
            // area's height; the respawn container below is sized from that height.
            _rightPanel = new DXControl
            {
                Parent = _monsterTab,
                Location = new Point(_scroll.Location.X + _scroll.Size.Width + 8, listArea.Location.Y),
                Size = new Size(_monsterTab.Size.Width - (_scroll.Location.X + _scroll.Size.Width + 16), listArea.Size.Height),
                Border = true,
                BorderColour = Color.FromArgb(70, 60, 30)
            };

            _nameLabel = new DXLabel { Parent = _rightPanel, Location = new Point(0, 8), AutoSize = false, Size = new Size(_rightPanel.Size.Width, 26), Font = new Font("Georgia", 12F, FontStyle.Bold), ForeColour = Color.Gold, DrawFormat = TextFormatFlags.HorizontalCenter };
            _levelLabel = MakeInfo(_rightPanel, new Point(10, 38), 340);
            _levelLabel.Font = new Font("Georgia", 8F, FontStyle.Bold);
            _typeLabel = MakeInfo(_rightPanel, new Point(10, 58), 340);
            _typeLabel.Font = new Font("Georgia", 8F, FontStyle.Bold);
            _affinityIcon = new DXImageControl { Parent = _rightPanel, Location = new Point(10, 82), Size = new Size(24, 24), Visible = false };
            _affinityLabel = MakeInfo(_rightPanel, new Point(40, 86), 280);

            // Created hidden with drawing and animation off; TryBindAnimation fills in library,
            // frames and position per monster, and StopAnim returns it to this idle state.
            _anim = new DXAnimatedControl
            {
                Parent = _rightPanel,
                Location = new Point(_rightPanel.Size.Width / 2 - 75, 120),
                Size = new Size(150, 150),
                Animated = false,
                Loop = true,
                PixelDetect = false,
                Blend = true,
                Visible = false,
                DrawImage = false
            };

            _statsTitle = MakeSectionTitle(_rightPanel, CEnvir.Language.AtlasDialogStatsTitle, new Point(10, 218));

            // Six rows of two labels, 18 pixels apart from y 238, give twelve stat labels; the
            // left label of row i sits at index i*2 and the right at i*2+1, and FillStats writes
            // only the first three rows.
            var statY = 238;
            for (var i = 0; i < 6; i++)
            {
                var left = MakeInfo(_rightPanel, new Point(15, statY + i * 18), 150);
                var right = MakeInfo(_rightPanel, new Point(200, statY + i * 18), 160);
                _statLines.Add(left);
                _statLines.Add(right);
            }

            var resistTitle = MakeSectionTitle(_rightPanel, CEnvir.Language.AtlasDialogResistancesTitle, new Point(10, 310));

            // Resistance icons run four per row, 88 pixels apart; the eight entries therefore make
            // two rows, the second 24 pixels below the first.
            const int startX = 15;
            var x = startX;
            var y = resistTitle.Location.Y + 22;

            // Each entry pairs a stat with the GameInter icon index drawn for it and a localized
            // hint shown on hover.
            var entries = new (Stat stat, int iconIndex, string label)[]
            {
                (Stat.PhysicalResistance, 1517, ElementHint("Physical")),
                (Stat.FireResistance, 1510, ElementHint("Fire")),
                (Stat.IceResistance, 1511, ElementHint("Ice")),
                (Stat.LightningResistance, 1512, ElementHint("Lightning")),
                (Stat.WindResistance, 1513, ElementHint("Wind")),
                (Stat.HolyResistance, 1514, ElementHint("Holy")),
                (Stat.DarkResistance, 1515, ElementHint("Dark")),
                (Stat.PhantomResistance, 1516, ElementHint("Phantom"))
            };

            // Without the GameInter library no resistance controls are created, _resistControls
            // stays empty and the respawn section falls back to a fixed top.
            if (CEnvir.LibraryList.TryGetValue(LibraryFile.GameInter, out MirLibrary inter))
            {
                int count = 0;
                foreach ((Stat stat, int iconIndex, string label) in entries)
                {
                    var icon = new DXImageControl
                    {
                        Parent = _rightPanel,
                        Library = inter,
                        Index = iconIndex,
                        Location = new Point(x, y),
                        Size = new Size(20, 20),
                        Hint = label
                    };
                    var value = new DXLabel
                    {
                        Parent = _rightPanel,
                        Location = new Point(x + 24, y + 3),
                        ForeColour = Color.White,
                        Text = "x0"
                    };
                    _resistControls.Add((stat, icon, value));
                    x += 88;
                    count++;
                    // After every fourth icon x returns to the start column and y moves down one
                    // row.
                    if (count % 4 == 0)
                    {
                        x = startX;
                        y += 24;
                    }
                }
            }

            // The respawn section starts below the lowest resistance icon. With the library loaded
            // the icons start at 310 + 22 = 332 and the second row at 356, so the bottom is 376,
            // the heading lands at 388 and the row container at 388 + 34 = 422; without icons the
            // bottom is taken as 360.
            int afterResistY = _resistControls.Count > 0
                                    ? _resistControls.Max(r => r.icon.Location.Y + r.icon.Size.Height)
                                    : 360;
            int headerY = afterResistY + 12;

            _respawnTitle = MakeSectionTitle(_rightPanel, CEnvir.Language.AtlasDialogRespawnLocationsTitle, new Point(10, headerY));

            const int respawnLabelsY = 34;
            int containerY = headerY + respawnLabelsY;

            // Column headings sit in the 16 pixels just above the container; their x positions
            // line up with the map, time and count labels that AddRespawnInfo adds to each row.
            var headerLbl = new DXControl
            {
                Parent = _rightPanel,
                Location = new Point(14, containerY - 16),
                Size = new Size(_rightPanel.Size.Width - 44, 16)
            };
            var headerMap = new DXLabel
            {
                Parent = headerLbl,
                Location = new Point(0, 0),
                Size = new Size(165, 16),
                ForeColour = Color.Gold,
                Font = new Font("Georgia", 7.5F, FontStyle.Bold),
                Text = CEnvir.Language.AtlasDialogRespawnMapColumn
            };
            var headerTime = new DXLabel
            {
                Parent = headerLbl,
                Location = new Point(175, 0),
                Size = new Size(70, 16),
                ForeColour = Color.Gold,
                Font = new Font("Georgia", 7.5F, FontStyle.Bold),
                Text = CEnvir.Language.AtlasDialogRespawnTimeColumn,
                DrawFormat = TextFormatFlags.HorizontalCenter
            };
            var headerCount = new DXLabel
            {
                Parent = headerLbl,
                Location = new Point(250, 0),
                Size = new Size(65, 16),
                ForeColour = Color.Gold,
                Font = new Font("Georgia", 7.5F, FontStyle.Bold),
                Text = CEnvir.Language.AtlasDialogRespawnCountColumn,
                DrawFormat = TextFormatFlags.HorizontalCenter
            };

            const int minContainerH = 22;
            // The container fills the rest of the panel less an 8-pixel margin, but never drops
            // below 22 pixels even when the resistance block pushes it past the panel's bottom.
            int desiredH = Math.Max(minContainerH, _rightPanel.Size.Height - containerY - 8);
            const int respawnRowH = 18;

            _respawnContainer = new DXControl
            {
                Parent = _rightPanel,
                Location = new Point(10, containerY),
                Size = new Size(_rightPanel.Size.Width - 34, desiredH),
                Border = true,
                BorderColour = Color.FromArgb(70, 60, 30)
            };
            _respawnContainer.MouseWheel += (s, e) => _respawnScroll?.DoMouseWheel(s, e);
            // VisibleSize is how many 18-pixel rows fit in the container, at least one; a
            // 126-pixel container shows 7 rows. A Change of 1 scrolls one row per wheel step.
            _respawnScroll = new DXVScrollBar
            {
                Parent = _rightPanel,
                Location = new Point(_respawnContainer.Location.X + _respawnContainer.Size.Width + 2, _respawnContainer.Location.Y),
                Size = new Size(14, _respawnContainer.Size.Height),
                VisibleSize = Math.Max(1, _respawnContainer.Size.Height / respawnRowH),
                Change = 1
            };

            _respawnScroll.ValueChanged += (_, _) => RefreshRespawnList();
        }
        /// <summary>
        /// Builds the item tab with the same search bar, header, fixed row pool, scrollbar and
        /// detail panel pattern as the monster tab, plus a scrolling drop-source list at the bottom
        /// of the panel.
        /// </summary>
        private void BuildItemTab()
        {
            var searchBar = new DXControl { Parent = _itemTab, Size = new Size(_itemTab.Size.Width - 16, 26), Location = new Point(8, 8), Border = true, BorderColour = Color.FromArgb(198, 166, 99) };

            var searchLabel = new DXLabel { Parent = searchBar, Location = new Point(5, 5), Text = CEnvir.Language.AtlasDialogItemSearchLabel };

            _itemSearchBox = new DXTextBox { Parent = searchBar, Size = new Size(180, 20), Location = new Point(searchLabel.Location.X + searchLabel.Size.Width + 5, searchLabel.Location.Y) };
            _itemSearchBox.TextBox.KeyPress += (s, e) =>
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    DoItemSearch();
                }
            };
            _itemSearchButton = new DXButton
            {
                Parent = searchBar,
                Size = new Size(80, DXControl.SmallButtonHeight),
                Location = new Point(_itemSearchBox.Location.X + _itemSearchBox.Size.Width + 15, searchLabel.Location.Y - 1),
                ButtonType = ButtonType.SmallButton
            };
            _itemSearchButton.Label.Text = CEnvir.Language.AtlasDialogSearchButton;
            _itemSearchButton.MouseClick += (_, _) => DoItemSearch();

            _itemHeader = new ItemRowHeader { Parent = _itemTab, Location = new Point(8, searchBar.Location.Y + searchBar.Size.Height + 6) };

            // Item rows are fixed at ten, 46 pixels tall on a 48-pixel pitch, so the pool spans
            // 480 pixels whatever the list area's height.
            const int _itemRowCount = 10;

            var itemListArea = new DXControl
            {
                Parent = _itemTab,
                Location = new Point(8, _itemHeader.Location.Y + _itemHeader.Size.Height + 2),
                Size = new Size(230, _itemTab.Size.Height - (_itemHeader.Location.Y + _itemHeader.Size.Height + 12))
            };

            _itemRows = new ItemAtlasRow[_itemRowCount];
            for (int i = 0; i < _itemRowCount; i++)
            {
                // Copied per iteration so each click and wheel handler refers to its own row.
                int idx = i;
                _itemRows[idx] = new ItemAtlasRow { Parent = itemListArea, Location = new Point(0, 48 * i), Visible = false };
                _itemRows[idx].MouseClick += (o, e) =>
                {
                    if (_itemRows[idx].ItemInfo != null) BindItemPanel(_itemRows[idx].ItemInfo);
                };
                _itemRows[idx].MouseWheel += (o, e) => _itemScroll?.DoMouseWheel(o, e);
            }

            // As with the monster list, the scroll value is the index of the first item shown and
            // a wheel step moves three rows.
            _itemScroll = new DXVScrollBar { Parent = _itemTab, Size = new Size(14, itemListArea.Size.Height), VisibleSize = _itemRows.Length, Change = 3 };
            _itemScroll.Location = new Point(itemListArea.Location.X + itemListArea.Size.Width + 2, itemListArea.Location.Y);
            _itemScroll.ValueChanged += (_, _) => RefreshItemList();
            _itemTab.MouseWheel += _itemScroll.DoMouseWheel;

            _itemRightPanel = new DXControl
            {
                Parent = _itemTab,
                Location = new Point(_itemScroll.Location.X + _itemScroll.Size.Width + 8, itemListArea.Location.Y),
                Size = new Size(_itemTab.Size.Width - (_itemScroll.Location.X + _itemScroll.Size.Width + 16), itemListArea.Size.Height),
                Border = true,
                BorderColour = Color.FromArgb(70, 60, 30)
            };

            // A one-slot read-only grid gives the detail cell somewhere to hold the preview item
            // that BindItemPanel creates.
            _itemCell = new DXItemCell
            {
                Parent = _itemRightPanel,
                Location = new Point(12, 14),
                FixedBorder = true,
                Border = true,
                ReadOnly = true,
                ItemGrid = new ClientUserItem[1],
                Slot = 0,
                FixedBorderColour = true
            };
            _itemNameLabel = new DXLabel { Parent = _itemRightPanel, Location = new Point(56, 14), AutoSize = false, Size = new Size(_itemRightPanel.Size.Width - 70, 22), Font = new Font("Georgia", 10F, FontStyle.Bold), ForeColour = Color.Gold, DrawFormat = TextFormatFlags.EndEllipsis };
            _itemRarityLabel = MakeInfo(_itemRightPanel, new Point(56, 38), 280);
            _itemTypeLabel = MakeInfo(_itemRightPanel, new Point(56, 58), 280);
            _itemReqLabel = MakeInfo(_itemRightPanel, new Point(56, 78), 280);

            MakeSectionTitle(_itemRightPanel, CEnvir.Language.AtlasDialogItemStatsTitle, new Point(12, 110));
            var statY = 130;
            // Eight stat lines; FillItemStats cuts longer stat lists down to this count.
            for (var i = 0; i < 8; i++)
                _itemStatLines.Add(MakeInfo(_itemRightPanel, new Point(18, statY + i * 18), _itemRightPanel.Size.Width - 36));

            _itemDropsTitle = MakeSectionTitle(_itemRightPanel, CEnvir.Language.AtlasDialogDropsFromTitle, new Point(12, 280));

            // Drop rows are 42 pixels tall on a 44-pixel pitch inside a container at y 322; the
            // visible count leaves 4 pixels of padding, so a 200-pixel container shows (200 - 4) /
            // 44 = 4 rows.
            const int _dropsContainerY = 322;
            const int _minDropsContainerH = 48;
            // The 48-pixel floor keeps at least one row visible even in a short panel.
            int _dropsContainerH = Math.Max(_minDropsContainerH, _itemRightPanel.Size.Height - _dropsContainerY - 8);
            const int _dropRowH = 44;
            int _dropsVisibleCount = Math.Max(1, (_dropsContainerH - 4) / _dropRowH);

            var dropsHeaderLbl = new DXControl
            {
                Parent = _itemRightPanel,
                Location = new Point(16, _dropsContainerY - 18),
                Size = new Size(_itemRightPanel.Size.Width - 48, 16)
            };
            _ = new DXLabel { Parent = dropsHeaderLbl, Location = new Point(0, 0), Size = new Size(135, 16), ForeColour = Color.Gold, Font = new Font("Georgia", 7.5F, FontStyle.Bold), Text = CEnvir.Language.AtlasDialogMobMapColumn };
            _ = new DXLabel { Parent = dropsHeaderLbl, Location = new Point(140, 0), Size = new Size(80, 16), ForeColour = Color.Gold, Font = new Font("Georgia", 7.5F, FontStyle.Bold), Text = CEnvir.Language.AtlasDialogChanceColumn };
            _ = new DXLabel { Parent = dropsHeaderLbl, Location = new Point(225, 0), Size = new Size(70, 16), ForeColour = Color.Gold, Font = new Font("Georgia", 7.5F, FontStyle.Bold), Text = CEnvir.Language.AtlasDialogAmountColumn };

            _itemDropsContainer = new DXControl
            {
                Parent = _itemRightPanel,
                Location = new Point(12, _dropsContainerY),
                Size = new Size(_itemRightPanel.Size.Width - 34, _dropsContainerH),
                Border = true,
                BorderColour = Color.FromArgb(70, 60, 30)
            };
            _itemDropsContainer.MouseWheel += (s, e) => _itemDropsScroll?.DoMouseWheel(s, e);
            _itemDropsScroll = new DXVScrollBar
            {
                Parent = _itemRightPanel,
                Location = new Point(_itemDropsContainer.Location.X + _itemDropsContainer.Size.Width + 2, _itemDropsContainer.Location.Y),
                Size = new Size(14, _itemDropsContainer.Size.Height),
                VisibleSize = _dropsVisibleCount,
                Change = 1
            };

            _itemDropsScroll.ValueChanged += (_, _) => RefreshItemDropRows();
        }

        /// <summary>
        /// The first time the window becomes visible both searches run with whatever is in the
        /// boxes, normally nothing, which lists everything; _initialized keeps later shows from
        /// redoing this.
        /// </summary>
        public override void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            base.OnIsVisibleChanged(oValue, nValue);

            if (IsVisible && !_initialized)
            {
                DoSearch();
                DoItemSearch();
                _initialized = true;
            }
        }

        /// <summary>
        /// Only drops with a monster, an item, a positive chance and without the EasterEvent flag
        /// feed the atlas; both searches and the drop-source list go through this filter.
        /// </summary>
        private IEnumerable<DropInfo> GetAtlasDrops() => Globals.DropInfoList.Binding.Where(x => x?.Monster != null && x.Item != null && x.Chance > 0 && !x.EasterEvent);

        /// <summary>
        /// Blank values never match and a blank term matches every non-blank value; otherwise it is
        /// a case-insensitive substring test, so gob matches any name containing Gob anywhere.
        /// </summary>
        private static bool SearchMatch(string value, string term)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;
            if (string.IsNullOrWhiteSpace(term)) return true;
            return value.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// MaxValue is held at no less than VisibleSize, so a list shorter than the visible rows
        /// still gives a valid range, and the view jumps back to the top.
        /// </summary>
        private static void ResetScroll(DXVScrollBar scroll, int count)
        {
            if (scroll == null) return;
            scroll.MaxValue = Math.Max(scroll.VisibleSize, count);
            scroll.Value = 0;
        }

        /// <summary>
        /// Rebuilds _data from the distinct monsters named in the filtered drops, narrowed by the
        /// search term when one is given, sorts them by name, resets the list to the top and
        /// selects the first result.
        /// </summary>
        private void DoSearch()
        {
            string term = _searchBox.TextBox.Text?.Trim();
            _data.Clear();

            var monsters = GetAtlasDrops()
                .Select(x => x.Monster)
                .Where(x => x != null && !string.IsNullOrWhiteSpace(x.MonsterName))
                .Distinct()
                .ToList();

            if (string.IsNullOrWhiteSpace(term))
            {
                _data.AddRange(monsters.OrderBy(x => x.MonsterName));
            }
            else
            {
                _data.AddRange(monsters.Where(x => SearchMatch(x.MonsterName, term)).OrderBy(x => x.MonsterName));
            }

            ResetScroll(_scroll, _data.Count);
            RefreshList();

            // With results the first monster is shown. With none the panel is cleared and its name
            // line reused for a red not-found message, which has to come after
            // BindRightPanel(null) because that call writes the name label.
            if (_data.Count > 0)
            {
                BindRightPanel(_data[0]);
            }
            else
            {
                BindRightPanel(null);
                _nameLabel.Text = string.IsNullOrWhiteSpace(term) ? CEnvir.Language.AtlasDialogNoMonstersFound : string.Format(CEnvir.Language.AtlasDialogNoMonsterFoundFormat, term);
                _nameLabel.ForeColour = Color.IndianRed;
            }
        }

        /// <summary>
        /// Binds each row to _data[scroll value + i] and hides rows past the end; with 25 monsters,
        /// 21 rows and a scroll value of 10, rows 0 to 14 show monsters 10 to 24 and rows 15 to 20
        /// are hidden.
        /// </summary>
        private void RefreshList()
        {
            // MaxValue is recomputed here as well, so the range stays right when the scrollbar's
            // own ValueChanged triggers the refresh.
            _scroll.MaxValue = Math.Max(_scroll.VisibleSize, _data.Count);
            int startIdx = Math.Max(0, _scroll.Value);
            for (int i = 0; i < _rows.Length; i++)
            {
                int idx = i + startIdx;
                if (idx < 0 || idx >= _data.Count)
                {
                    _rows[i].Monster = null;
                    _rows[i].Visible = false;
                    continue;
                }

                _rows[i].Monster = _data[idx];
                _rows[i].Visible = true;
            }
        }
        /// <summary>
        /// Fills the detail panel for one monster, or clears every part of it for null; respawns,
        /// stats, resistances, affinity and animation each have their own method.
        /// </summary>
        private void BindRightPanel(MonsterInfo monster)
        {
            _selected = monster;

            if (monster == null)
            {
                _nameLabel.Text = "—";
                _levelLabel.Text = "";
                _typeLabel.Text = "";
                _affinityIcon.Visible = false;
                _affinityLabel.Text = "";
                ClearStats();
                FillResistances(null);
                StopAnim();

                AddRespawnInfo(null);
                return;
            }

            _nameLabel.Text = monster.MonsterName;
            _levelLabel.Text = string.Format(CEnvir.Language.AtlasDialogMonsterLevelFormat, monster.Level);
            _typeLabel.Text = string.Format(CEnvir.Language.AtlasDialogMonsterTypeFormat, GetMonsterTypeName(monster));
            // Colour priority is world boss, boss, sub, special, then plain, matching
            // GetMonsterTypeName; the name line takes the same colour.
            _typeLabel.ForeColour = monster.WorldBoss ? Color.LightGreen :
                             monster.IsBoss ? Color.OrangeRed :
                             monster.IsSub ? Color.Orange :
                             monster.SpecMob ? Color.DeepSkyBlue : Color.Gold;
            _nameLabel.ForeColour = _typeLabel.ForeColour;

            AddRespawnInfo(monster);

            FillStats(monster);
            FillResistances(monster);
            BindAffinity(monster);
            TryBindAnimation(monster);
        }

        /// <summary>
        /// The first matching flag wins, so a monster flagged both WorldBoss and IsBoss is named a
        /// world boss.
        /// </summary>
        private string GetMonsterTypeName(MonsterInfo monster)
        {
            if (monster == null) return string.Empty;
            if (monster.WorldBoss) return CEnvir.Language.AtlasDialogMonsterTypeWorldBoss;
            if (monster.IsBoss) return CEnvir.Language.AtlasDialogMonsterTypeBoss;
            if (monster.IsSub) return CEnvir.Language.AtlasDialogMonsterTypeSubBoss;
            if (monster.SpecMob) return CEnvir.Language.AtlasDialogMonsterTypeSpecial;
            return CEnvir.Language.AtlasDialogMonsterTypeMob;
        }

        /// <summary>
        /// Item counterpart of DoSearch: distinct items from the filtered drops, optional name
        /// filter, sorted by name, then the first one selected or a red not-found message written
        /// after the panel is cleared.
        /// </summary>
        private void DoItemSearch()
        {
            string term = _itemSearchBox.TextBox.Text?.Trim();
            _itemData.Clear();

            var items = GetAtlasDrops()
                .Select(x => x.Item)
                .Where(x => x != null && !string.IsNullOrWhiteSpace(x.ItemName))
                .Distinct()
                .ToList();

            if (string.IsNullOrWhiteSpace(term))
            {
                _itemData.AddRange(items.OrderBy(x => x.ItemName));
            }
            else
            {
                _itemData.AddRange(items.Where(x => SearchMatch(x.ItemName, term)).OrderBy(x => x.ItemName));
            }

            ResetScroll(_itemScroll, _itemData.Count);
            RefreshItemList();

            if (_itemData.Count > 0)
            {
                BindItemPanel(_itemData[0]);
            }
            else
            {
                BindItemPanel(null);
                _itemNameLabel.Text = string.IsNullOrWhiteSpace(term) ? CEnvir.Language.AtlasDialogNoItemsFound : string.Format(CEnvir.Language.AtlasDialogNoItemFoundFormat, term);
                _itemNameLabel.ForeColour = Color.IndianRed;
            }
        }

        /// <summary>
        /// Same windowing as RefreshList, applied to _itemData and the ten item rows.
        /// </summary>
        private void RefreshItemList()
        {
            _itemScroll.MaxValue = Math.Max(_itemScroll.VisibleSize, _itemData.Count);
            int startIdx = Math.Max(0, _itemScroll.Value);
            for (int i = 0; i < _itemRows.Length; i++)
            {
                int idx = i + startIdx;
                if (idx < 0 || idx >= _itemData.Count)
                {
                    _itemRows[i].ItemInfo = null;
                    _itemRows[i].Visible = false;
                    continue;
                }
                _itemRows[i].ItemInfo = _itemData[idx];
                _itemRows[i].Visible = true;
            }
        }

        /// <summary>
        /// Puts a count-1 preview item in the cell, colours the name and rarity lines by rarity,
        /// fills the type and requirement lines, then fills stats and rebuilds the drop-source
        /// list; null clears all of it.
        /// </summary>
        private void BindItemPanel(ItemInfo item)
        {
            _selectedItem = item;

            if (item == null)
            {
                _itemCell.Item = null;
                _itemNameLabel.Text = "—";
                _itemRarityLabel.Text = "";
                _itemTypeLabel.Text = "";
                _itemReqLabel.Text = "";
                ClearItemStats();
                ClearItemDropRows();
                return;
            }

            _itemCell.Item = new ClientUserItem(item, 1);
            _itemCell.RefreshItem();
            _itemNameLabel.Text = item.ItemName;
            _itemNameLabel.ForeColour = GetRarityColour(item.Rarity);
            _itemRarityLabel.Text = string.Format(CEnvir.Language.AtlasDialogItemRarityFormat, item.Rarity);
            _itemRarityLabel.ForeColour = GetRarityColour(item.Rarity);
            _itemTypeLabel.Text = string.Format(CEnvir.Language.AtlasDialogItemTypeEffectFormat, item.ItemType, item.ItemEffect);
            _itemReqLabel.Text = string.Format(CEnvir.Language.AtlasDialogItemReqFormat, item.RequiredClass, item.RequiredType, item.RequiredAmount);

            FillItemStats(item);
            BuildItemDrops(item);
        }

        private void FillItemStats(ItemInfo item)
        {
            ClearItemStats();
            if (item?.Stats == null) return;

            // Each stat key is turned into its display text; empty texts are dropped, identical
            // texts are kept once, and at most eight lines remain.
            var lines = item.Stats.Values.Select(pair => item.Stats.GetDisplay(pair.Key)).Where(x => !string.IsNullOrEmpty(x)).Distinct().Take(_itemStatLines.Count).ToList();
            // When no stat produces text, the first line carries the no-base-stats message in
            // grey.
            if (lines.Count == 0)
            {
                _itemStatLines[0].Text = CEnvir.Language.AtlasDialogNoBaseStats;
                _itemStatLines[0].ForeColour = Color.Gray;
                return;
            }

            for (int i = 0; i < lines.Count; i++)
            {
                _itemStatLines[i].Text = lines[i];
                _itemStatLines[i].ForeColour = Color.White;
            }
        }

        private void ClearItemStats()
        {
            foreach (DXLabel label in _itemStatLines)
            {
                label.Text = "";
                label.ForeColour = Color.White;
            }
        }

        /// <summary>
        /// One entry of the drop-source list: a drop paired with one map name, so a monster that
        /// spawns on three maps yields three entries for the same drop.
        /// </summary>
        private sealed class ItemDropLocation
        {
            public DropInfo Drop;
            public string MapName;
        }

        /// <summary>
        /// Collects every filtered drop of this exact ItemInfo instance and, for each, every map
        /// where the dropping monster has a respawn; it then removes duplicates, sorts, and creates
        /// one row control per entry.
        /// </summary>
        private void BuildItemDrops(ItemInfo item)
        {
            ClearItemDropRows();
            if (item == null) return;

            var locations = new List<ItemDropLocation>();

            foreach (DropInfo drop in GetAtlasDrops().Where(x => ReferenceEquals(x.Item, item)))
            {
                // Maps come from respawn entries for the same monster instance whose region has a
                // map; descriptions are made distinct and sorted, so each map appears once per
                // drop.
                var maps = Globals.RespawnInfoList.Binding
                    .Where(x => ReferenceEquals(x.Monster, drop.Monster) && x.Region?.Map != null)
                    .Select(x => x.Region.Map.Description)
                    .Where(x => !string.IsNullOrEmpty(x))
                    .Distinct()
                    .OrderBy(x => x)
                    .ToList();

                // A monster with no mapped respawn still gets one entry, labelled with the unknown
                // or event spawn text.
                if (maps.Count == 0)
                    maps.Add(CEnvir.Language.AtlasDialogUnknownEventSpawn);

                foreach (string map in maps)
                    locations.Add(new ItemDropLocation { Drop = drop, MapName = map});
            }

            // Entries with the same monster, map, chance, amount and part-only flag collapse to
            // the first one, so two identical drop records for one monster show as a single row.
            // Sorting puts world bosses first, then bosses, subs and special mobs, then orders by
            // monster name and map.
            locations = locations
                .GroupBy(x => (
                    x.Drop.Monster,
                    x.MapName,
                    x.Drop.Chance,
                    x.Drop.Amount,
                    x.Drop.PartOnly
                ))
                .Select(x => x.First())
                .OrderByDescending(x => x.Drop.Monster.WorldBoss)
                .ThenByDescending(x => x.Drop.Monster.IsBoss)
                .ThenByDescending(x => x.Drop.Monster.IsSub)
                .ThenByDescending(x => x.Drop.Monster.SpecMob)
                .ThenBy(x => x.Drop.Monster.MonsterName)
                .ThenBy(x => x.MapName)
                .ToList();

            foreach (var entry in locations)
            {
                // Rows are stacked 44 pixels apart at creation; RefreshItemDropRows then hides
                // rows outside the scroll window and moves the visible ones up to the top.
                var row = new ItemDropLocationRow
                {
                    Parent = _itemDropsContainer,
                    Size = new Size(_itemDropsContainer.Size.Width - 8, 42),
                    Location = new Point(3, 3 + (_itemDropRows.Count * 44)),
                    Entry = entry
                };
                row.MouseWheel += (o, e) => _itemDropsScroll?.DoMouseWheel(o, e);
                _itemDropRows.Add(row);
            }

            _itemDropsTitle.Text = string.Format(CEnvir.Language.AtlasDialogDropsFromCountFormat, locations.Count);
            // Unlike the list scrollbars, MaxValue here is the bare row count.
            _itemDropsScroll.MaxValue = _itemDropRows.Count;
            _itemDropsScroll.Value = 0;
            RefreshItemDropRows();
        }

        /// <summary>
        /// Disposes the current drop rows and resets the title and scrollbar, leaving an empty list
        /// for BuildItemDrops to refill.
        /// </summary>
        private void ClearItemDropRows()
        {
            foreach (ItemDropLocationRow row in _itemDropRows)
                row.Dispose();

            _itemDropRows.Clear();
            _itemDropsTitle.Text = CEnvir.Language.AtlasDialogDropsFromTitle;
            _itemDropsScroll.MaxValue = 0;
            _itemDropsScroll.Value = 0;
        }

        /// <summary>
        /// Shows rows first through first + VisibleSize - 1 and places the n-th visible row at 3 +
        /// n*44; with 7 rows, VisibleSize 4 and a value of 2, rows 2 to 5 show at y 3, 47, 91 and
        /// 135.
        /// </summary>
        private void RefreshItemDropRows()
        {
            int first = _itemDropsScroll.Value;
            for (int i = 0; i < _itemDropRows.Count; i++)
            {
                _itemDropRows[i].Visible = i >= first && i < first + _itemDropsScroll.VisibleSize;
                if (_itemDropRows[i].Visible) _itemDropRows[i].Location = new Point(3, 3 + ((i - first) * 44));
            }
        }

        /// <summary>
        /// Builds a throwaway MonsterObject only to resolve the monster's body library and shape,
        /// then points _anim at the standing frames facing down-left. Any exception along the way
        /// leaves the animation stopped instead of reaching the caller.
        /// </summary>
        private void TryBindAnimation(MonsterInfo monster)
        {
            try
            {
                StopAnim();
                if (monster == null) return;

                MonsterObject demo = new(monster);
                demo.UpdateLibraries();
                if (demo.BodyLibrary == null) return;

                Frame frame = FrameSet.DefaultMonster[MirAnimation.Standing];
                const MirDirection dir = MirDirection.DownLeft;
                // The frame index is BodyShape * 1000, plus the standing animation's start, plus
                // OffSet frames per direction step; BodyShape 2 puts the base at 2000 before the
                // start and direction offset are added.
                int idx = demo.BodyShape * 1000 + frame.StartIndex + (frame.OffSet * (int)dir);

                _anim.Library = demo.BodyLibrary;
                _anim.BaseIndex = idx;
                _anim.FrameCount = frame.FrameCount;
                _anim.Loop = true;
                _anim.Blend = true;
                _anim.PixelDetect = false;

                // The vertical offset depends on the first frame's height: 220 pixels gives -120,
                // 180 gives -115, 50 gives -100, and anything from 60 to 160 stays at -110.
                Size s = demo.BodyLibrary.GetSize(idx);
                int yOff = -110;
                if (s.Height > 200) yOff -= 10;
                else if (s.Height > 160) yOff -= 5;
                else if (s.Height < 60) yOff += 10;

                // Centred horizontally and then shifted 40 pixels right; centred vertically before
                // the offset is applied.
                _anim.Location = new Point(_rightPanel.Size.Width / 2 - _anim.Size.Width / 2 + 40,
                                      _rightPanel.Size.Height / 2 - _anim.Size.Height / 2 + yOff);

                // Each frame lasts five times the first standing delay, but at least 350 ms: 100
                // ms becomes 500 ms, 50 ms is raised to 350 ms, and with no delays 400 ms is used.
                _anim.AnimationDelay = frame.Delays != null && frame.Delays.Length > 0
                    ? TimeSpan.FromMilliseconds(Math.Max(frame.Delays[0].TotalMilliseconds * 5, 350))
                    : TimeSpan.FromMilliseconds(400);

                // Index, drawing and animation are switched on last, after the library and frame
                // data are set.
                _anim.Index = idx;
                _anim.DrawImage = true;
                _anim.Visible = true;
                _anim.Animated = true;
            }
            catch
            {
                StopAnim();
            }
        }

        /// <summary>
        /// Returns _anim to the hidden idle state with no library and indices of -1; it runs before
        /// every new binding and when binding fails.
        /// </summary>
        private void StopAnim()
        {
            if (_anim == null) return;
            _anim.Visible = false;
            _anim.DrawImage = false;
            _anim.Animated = false;
            _anim.FrameCount = 0;
            _anim.BaseIndex = -1;
            _anim.Index = -1;
            _anim.Library = null;
            _anim.AnimationStart = DateTime.MinValue;
        }

        /// <summary>
        /// Disposes the previous respawn rows and, when the monster has respawns on mapped regions,
        /// builds one 18-pixel row per respawn sorted by map description. The whole section is
        /// hidden for null or for a monster without such respawns.
        /// </summary>
        private void AddRespawnInfo(MonsterInfo monster)
        {
            foreach (DXControl row in _respawnRows)
                row.Dispose();
            _respawnRows.Clear();

            if (monster == null)
            {
                _respawnTitle.Visible = false;
                _respawnContainer.Visible = false;
                _respawnScroll.Visible = false;
                return;
            }

            var respawns = Globals.RespawnInfoList.Binding
                .Where(x => x.Monster == monster && x.Region?.Map != null)
                .OrderBy(x => x.Region.Map.Description)
                .ToList();

            if (respawns.Count == 0)
            {
                _respawnTitle.Visible = false;
                _respawnContainer.Visible = false;
                _respawnScroll.Visible = false;
                return;
            }

            _respawnTitle.Visible = true;
            _respawnContainer.Visible = true;
            _respawnScroll.Visible = true;

            // Time and count columns are only added for boss, world boss, sub and special
            // monsters; for the rest the map label takes nearly the whole row.
            bool showExtra = monster.IsBoss || monster.WorldBoss || monster.IsSub || monster.SpecMob;
            int y = 4;
            foreach (RespawnInfo respawn in respawns)
            {
                string mapDesc = respawn.Region.Map.Description;
                // The delay is split into hours and minutes: 125 gives 2h 5m, 45 gives 45m and 60
                // gives 1h 0m.
                int delayMinutes = respawn.Delay;
                int delayHours = delayMinutes / 60;
                int remainingMinutes = delayMinutes % 60;
                string timeStr = delayHours > 0
                    ? $"{delayHours}h {remainingMinutes}m"
                    : $"{remainingMinutes}m";
                string cntStr = respawn.Count.ToString();

                var row = new DXControl
                {
                    Parent = _respawnContainer,
                    Location = new Point(2, y),
                    Size = new Size(_respawnContainer.Size.Width - 8, 18)
                };
                row.MouseWheel += (o, e) => _respawnScroll?.DoMouseWheel(o, e);

                _respawnRows.Add(row);

                _ = new DXLabel
                {
                    Parent = row,
                    Location = new Point(0, 0),
                    Size = new Size(showExtra ? 170 : row.Size.Width - 8, 18),
                    ForeColour = Color.Gold,
                    Outline = true,
                    DrawFormat = TextFormatFlags.EndEllipsis,
                    Text = mapDesc
                };

                if (showExtra)
                {
                    _ = new DXLabel
                    {
                        Parent = row,
                        Location = new Point(180, 0),
                        Size = new Size(65, 18),
                        ForeColour = Color.Gold,
                        Outline = true,
                        DrawFormat = TextFormatFlags.HorizontalCenter,
                        Text = timeStr
                    };
                    _ = new DXLabel
                    {
                        Parent = row,
                        Location = new Point(255, 0),
                        Size = new Size(50, 18),
                        ForeColour = Color.Gold,
                        Outline = true,
                        DrawFormat = TextFormatFlags.HorizontalCenter,
                        Text = cntStr
                    };
                }

                y += 18;
            }

            // The scrollbar only shows when there are more rows than fit; with 5 rows and a
            // VisibleSize of 7 it stays hidden.
            _respawnScroll.MaxValue = _respawnRows.Count;
            _respawnScroll.Value = 0;
            _respawnScroll.Visible = _respawnRows.Count > _respawnScroll.VisibleSize;
            RefreshRespawnList();
        }

        /// <summary>
        /// Clamps the scroll value to the last full page (with 10 rows and 7 visible, the first row
        /// shown is at most 3), writes it back only if it changed, then shows that window and lays
        /// its rows out from the top on an 18-pixel pitch.
        /// </summary>
        private void RefreshRespawnList()
        {
            if (_respawnRows.Count == 0) return;
            int visibleRows = Math.Max(1, _respawnScroll.VisibleSize);
            int maxFirst = Math.Max(0, _respawnRows.Count - visibleRows);
            int first = Math.Max(0, Math.Min(_respawnScroll.Value, maxFirst));
            if (_respawnScroll.Value != first) _respawnScroll.Value = first;

            for (int i = 0; i < _respawnRows.Count; i++)
            {
                bool show = i >= first && i < first + visibleRows;
                _respawnRows[i].Visible = show;
                if (!show) continue;
                _respawnRows[i].Location = new Point(3, 3 + ((i - first) * 18));
            }
        }

        /// <summary>
        /// Fills three rows of paired stats; ReadStat turns any exception from the stats lookup
        /// into 0, so a missing stat shows as 0 instead of breaking the panel.
        /// </summary>
        private void FillStats(MonsterInfo monster)
        {
            ClearStats();
            if (monster?.Stats == null) return;

            var left = new List<string>
            {
                $"HP: {ReadStat(Stat.MaxHP, ref monster)}",
                $"AC: {ReadStat(Stat.MinAC, ref monster)} - {ReadStat(Stat.MaxAC, ref monster)}",
                $"MR: {ReadStat(Stat.MinMAC, ref monster)} - {ReadStat(Stat.MaxMAC, ref monster)}"
            };
            var right = new List<string>
            {
                $"DC: {ReadStat(Stat.MinDC, ref monster)} - {ReadStat(Stat.MaxDC, ref monster)}",
                $"Accuracy: {ReadStat(Stat.Accuracy, ref monster)}",
                $"Agility: {ReadStat(Stat.Agility, ref monster)}"
            };

            for (int i = 0; i < 3; i++)
            {
                _statLines[i * 2].Text = left[i];
                _statLines[i * 2 + 1].Text = right[i];
            }
        }

        /// <summary>
        /// Shows each resistance as x followed by its value, green above zero, red below and white
        /// at zero; with no monster or no stats the text is blank. A FireResistance of -2 shows as
        /// x-2 in red.
        /// </summary>
        private void FillResistances(MonsterInfo monster)
        {
            foreach ((Stat stat, DXImageControl icon, DXLabel value) in _resistControls)
            {
                int v = 0;
                if (monster?.Stats != null)
                {
                    try { v = monster.Stats[stat]; } catch { v = 0; }
                }
                value.Text = monster?.Stats == null ? "" : $"x{v}";
                value.ForeColour = v > 0 ? Color.LimeGreen : v < 0 ? Color.IndianRed : Color.White;
            }
        }

        /// <summary>
        /// Resolves the affinity element to an icon index and localized name; any element not
        /// listed in the switch keeps the Physical icon and label. These indices differ from the
        /// resistance icon indices except for Physical, and nothing shows unless GameInter is
        /// loaded.
        /// </summary>
        private void BindAffinity(MonsterInfo monster)
        {
            _affinityIcon.Visible = false;
            _affinityLabel.Text = "";
            if (monster?.Stats == null) return;

            Element el = monster.Stats.GetAffinityElement();

            int iconIndex = 1517;
            string label = ElementHint("Physical");
            switch (el)
            {
                case Element.Fire: iconIndex = 1520; label = ElementHint("Fire"); break;
                case Element.Ice: iconIndex = 1521; label = ElementHint("Ice"); break;
                case Element.Lightning: iconIndex = 1522; label = ElementHint("Lightning"); break;
                case Element.Wind: iconIndex = 1523; label = ElementHint("Wind"); break;
                case Element.Holy: iconIndex = 1524; label = ElementHint("Holy"); break;
                case Element.Dark: iconIndex = 1525; label = ElementHint("Dark"); break;
                case Element.Phantom: iconIndex = 1526; label = ElementHint("Phantom"); break;
            }

            if (CEnvir.LibraryList.TryGetValue(LibraryFile.GameInter, out MirLibrary lib))
            {
                _affinityIcon.Library = lib;
                _affinityIcon.Index = iconIndex;
                _affinityIcon.Visible = true;
                _affinityLabel.Text = string.Format(CEnvir.Language.AtlasDialogAffinityFormat, label);
            }
        }

        private void ClearStats() => _statLines.ForEach(l => l.Text = "");

        /// <summary>
        /// The fixed-size, 16-pixel, white, ellipsis-clipped label used for every info line; width
        /// defaults to 300.
        /// </summary>
        private DXLabel MakeInfo(DXControl parent, Point p, int width = 300)
            => new()
            {
                Parent = parent,
                Location = p,
                AutoSize = false,
                Size = new Size(width, 16),
                ForeColour = Color.White,
                DrawFormat = TextFormatFlags.EndEllipsis
            };

        /// <summary>
        /// Section headings span the parent's width less 20 pixels, in the gold heading colour.
        /// </summary>
        private DXLabel MakeSectionTitle(DXControl parent, string text, Point p)
        {
            var label = MakeInfo(parent, p, parent.Size.Width - 20);
            label.Text = text;
            label.ForeColour = Color.FromArgb(198, 166, 99);
            return label;
        }

        private sealed class MonsterRowHeader : DXControl
        {
            public MonsterRowHeader()
            {
                Size = new Size(180, 20);
                DrawTexture = true;
                BackColour = Color.FromArgb(25, 20, 0);

                _ = new DXLabel
                {
                    Parent = this,
                    AutoSize = false,
                    Size = new Size(170, 20),
                    Location = new Point(6, 2),
                    ForeColour = Color.FromArgb(198, 166, 99),
                    Text = CEnvir.Language.AtlasDialogNameColumn
                };
            }
        }

        /// <summary>
        /// List row whose Monster setter also drives visibility and name colour; rows are reused,
        /// so assigning null is how a row is emptied.
        /// </summary>
        private sealed class MonsterRow : DXControl
        {
            public DXLabel Name;

            private MonsterInfo _monster;
            public MonsterInfo Monster
            {
                get => _monster;
                set
                {
                    _monster = value;
                    Visible = _monster != null;
                    if (_monster == null)
                    {
                        Name.Text = "";
                        Name.ForeColour = Color.White;
                        return;
                    }
                    Name.Text = _monster.MonsterName ?? "";
                    // Same priority as the detail panel's type colour, except that plain monsters
                    // are white here instead of gold.
                    Name.ForeColour = _monster.WorldBoss ? Color.LightGreen :
                                      _monster.IsBoss ? Color.OrangeRed :
                                      _monster.IsSub ? Color.Orange :
                                      _monster.SpecMob ? Color.DeepSkyBlue : Color.White;
                }
            }

            public MonsterRow()
            {
                Size = new Size(180, 20);
                DrawTexture = true;
                BackColour = Color.FromArgb(25, 20, 0);

                Name = new DXLabel
                {
                    Parent = this,
                    Size = new Size(170, 20),
                    Location = new Point(6, 2),
                    ForeColour = Color.White,
                    IsControl = false,
                    DrawFormat = TextFormatFlags.EndEllipsis
                };
            }

            /// <summary>
            /// Hover highlight; OnMouseLeave restores the default background.
            /// </summary>
            public override void OnMouseEnter()
            {
                base.OnMouseEnter();
                BackColour = Color.FromArgb(80, 80, 125);
            }

            public override void OnMouseLeave()
            {
                base.OnMouseLeave();
                BackColour = Color.FromArgb(25, 20, 0);
            }
        }

        private sealed class ItemRowHeader : DXControl
        {
            public ItemRowHeader()
            {
                Size = new Size(230, 20);
                DrawTexture = true;
                BackColour = Color.FromArgb(25, 20, 0);

                _ = new DXLabel
                {
                    Parent = this,
                    AutoSize = false,
                    Size = new Size(140, 20),
                    Location = new Point(48, 2),
                    ForeColour = Color.FromArgb(198, 166, 99),
                    Text = CEnvir.Language.AtlasDialogItemColumn
                };
            }
        }

        /// <summary>
        /// Reusable item list row: a read-only one-slot item cell, a rarity-coloured name and a
        /// grey rarity and type line, all refreshed whenever ItemInfo is assigned.
        /// </summary>
        private sealed class ItemAtlasRow : DXControl
        {
            private ItemInfo _itemInfo;
            public DXItemCell ItemCell;
            public DXLabel NameLabel, TypeLabel;

            public ItemInfo ItemInfo
            {
                get => _itemInfo;
                set
                {
                    _itemInfo = value;
                    OnItemInfoChanged();
                }
            }

            public ItemAtlasRow()
            {
                Size = new Size(230, 46);
                DrawTexture = true;
                BackColour = Color.FromArgb(25, 20, 0);
                Visible = false;

                ItemCell = new DXItemCell
                {
                    Parent = this,
                    Location = new Point(4, 5),
                    FixedBorder = true,
                    Border = true,
                    ReadOnly = true,
                    ItemGrid = new ClientUserItem[1],
                    Slot = 0,
                    FixedBorderColour = true
                };

                NameLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(48, 8),
                    Size = new Size(176, 16),
                    AutoSize = false,
                    ForeColour = Color.White,
                    IsControl = false,
                    DrawFormat = TextFormatFlags.EndEllipsis
                };
                TypeLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(48, 26),
                    Size = new Size(176, 16),
                    AutoSize = false,
                    ForeColour = Color.Gray,
                    IsControl = false,
                    DrawFormat = TextFormatFlags.EndEllipsis
                };
            }

            /// <summary>
            /// Null hides the row and clears the cell and labels; otherwise a count-1 preview item
            /// goes into the cell and the labels are refilled.
            /// </summary>
            private void OnItemInfoChanged()
            {
                Visible = ItemInfo != null;
                if (ItemInfo == null)
                {
                    ItemCell.Item = null;
                    NameLabel.Text = "";
                    TypeLabel.Text = "";
                    return;
                }

                ItemCell.Item = new ClientUserItem(ItemInfo, 1);
                ItemCell.RefreshItem();
                NameLabel.Text = ItemInfo.ItemName;
                NameLabel.ForeColour = GetRarityColour(ItemInfo.Rarity);
                TypeLabel.Text = $"{ItemInfo.Rarity} {ItemInfo.ItemType}";
            }

            public override void OnMouseEnter()
            {
                base.OnMouseEnter();
                BackColour = Color.FromArgb(80, 80, 125);
            }

            public override void OnMouseLeave()
            {
                base.OnMouseLeave();
                BackColour = Color.FromArgb(25, 20, 0);
            }
        }

        /// <summary>
        /// Two-line drop-source row: monster and map on the left, base and adjusted chance in the
        /// middle, amount and full or part drop on the right; BuildItemDrops sets its size.
        /// </summary>
        private sealed class ItemDropLocationRow : DXControl
        {
            private ItemDropLocation _entry;
            public DXLabel MonsterLabel, MapLabel, ChanceLabel, RealChanceLabel, AmountLabel, TypeLabel;

            public ItemDropLocation Entry
            {
                get => _entry;
                set
                {
                    _entry = value;
                    OnEntryChanged();
                }
            }

            public ItemDropLocationRow()
            {
                DrawTexture = true;
                BackColour = Color.FromArgb(25, 20, 0);

                MonsterLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(4, 3),
                    Size = new Size(132, 16),
                    AutoSize = false,
                    ForeColour = Color.White,
                    DrawFormat = TextFormatFlags.EndEllipsis
                };
                MapLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(4, 22),
                    Size = new Size(132, 16),
                    AutoSize = false,
                    ForeColour = Color.Gold,
                    DrawFormat = TextFormatFlags.EndEllipsis
                };
                ChanceLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(140, 3),
                    Size = new Size(80, 16),
                    AutoSize = false,
                    ForeColour = Color.White,
                    DrawFormat = TextFormatFlags.EndEllipsis
                };
                RealChanceLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(140, 22),
                    Size = new Size(80, 16),
                    AutoSize = false,
                    ForeColour = Color.Silver,
                    DrawFormat = TextFormatFlags.EndEllipsis
                };
                AmountLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(225, 3),
                    Size = new Size(60, 16),
                    AutoSize = false,
                    ForeColour = Color.White,
                    DrawFormat = TextFormatFlags.EndEllipsis
                };
                TypeLabel = new DXLabel
                {
                    Parent = this,
                    Location = new Point(225, 22),
                    Size = new Size(70, 16),
                    AutoSize = false,
                    ForeColour = Color.Gray,
                    DrawFormat = TextFormatFlags.EndEllipsis
                };
            }

            /// <summary>
            /// Hidden when there is no entry or drop. Non-blank monster and map names also become
            /// hover hints, because the labels clip long text with an ellipsis.
            /// </summary>
            private void OnEntryChanged()
            {
                Visible = Entry?.Drop != null;
                if (!Visible) return;

                MonsterInfo monster = Entry.Drop.Monster;
                MonsterLabel.Text = monster.MonsterName;
                MonsterLabel.Hint = string.IsNullOrWhiteSpace(monster.MonsterName) ? null : monster.MonsterName;
                MonsterLabel.ForeColour = monster.WorldBoss ? Color.LightGreen :
                                          monster.IsBoss ? Color.OrangeRed :
                                          monster.IsSub ? Color.Orange :
                                          monster.SpecMob ? Color.DeepSkyBlue : Color.White;

                MapLabel.Text = Entry.MapName;
                MapLabel.Hint = string.IsNullOrWhiteSpace(Entry.MapName) ? null : Entry.MapName;
                ChanceLabel.Text = string.Format(CEnvir.Language.AtlasDialogBaseChanceFormat, MonsterDropListDialog.ChanceText(Entry.Drop.Chance));
                RealChanceLabel.Text = MonsterDropListDialog.RealChanceText(Entry.Drop.Chance);
                // The amount uses group separators in the current culture, so 1500 shows as x1,500
                // with a comma separator.
                AmountLabel.Text = $"x{Entry.Drop.Amount:#,##0}";
                TypeLabel.Text = Entry.Drop.PartOnly ? CEnvir.Language.AtlasDialogPartDrop : CEnvir.Language.AtlasDialogFullDrop;
            }

            public override void OnMouseEnter()
            {
                base.OnMouseEnter();
                BackColour = Color.FromArgb(80, 80, 125);
            }

            public override void OnMouseLeave()
            {
                base.OnMouseLeave();
                BackColour = Color.FromArgb(25, 20, 0);
            }
        }

        /// <summary>
        /// Rarities not listed fall back to white.
        /// </summary>
        private static Color GetRarityColour(Rarity rarity)
        {
            switch (rarity)
            {
                case Rarity.Common: return Color.FromArgb(198, 166, 99);
                case Rarity.Superior: return Color.LightGreen;
                case Rarity.Elite: return Color.MediumPurple;
                case Rarity.Legendary: return Color.Orange;
                case Rarity.Heroic: return Color.Red;
                case Rarity.Epic: return Color.Pink;
                default: return Color.White;
            }
        }

        /// <summary>
        /// Treats chance as one-in-N, giving 100 / chance percent: 3 gives 33.3%, 250 gives 0.40%
        /// and 20000 gives 0.005%; zero or negative gives a dash.
        /// </summary>
        private static string ChanceText(int chance)
        {
            if (chance <= 0) return "-";

            var percent = 100.0 / chance;
            if (percent >= 1) return $"{percent:0.#}%";
            if (percent >= 0.01) return $"{percent:0.00}%";
            return $"{percent:0.000}%";
        }

        /// <summary>
        /// Scales the base percentage by the player's DropRate stat taken as a percentage bonus:
        /// chance 200 with DropRate 50 gives 0.5% * 1.5 = 0.75%. With no bonus or no player it
        /// returns an empty string, so the second chance line stays blank.
        /// </summary>
        private static string RealChanceText(int chance)
        {
            if (chance <= 0) return "";

            double dropRate = GameScene.Game?.User?.Stats[Stat.DropRate] ?? 0D;
            if (dropRate <= 0) return "";

            double percent = (100.0 / chance) * (1D + (dropRate / 100D));
            string text = percent >= 1 ? $"{percent:0.#}%" : percent >= 0.01 ? $"{percent:0.00}%" : $"{percent:0.000}%";
            return string.Format(CEnvir.Language.AtlasDialogRealChanceFormat, text);
        }

        /// <summary>
        /// Any exception from the stats indexer yields 0.
        /// </summary>
        private static int ReadStat(Stat stat, ref MonsterInfo monster)
        {
            try { return monster.Stats[stat]; } catch { return 0; }
        }
    }
}
