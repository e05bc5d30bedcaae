/*
 * Builds a window where the player links an item, and optionally a tool, from the inventory, asks
 * for the item's embedded gems, and lists them as scrollable rows, each with its own extract
 * button, plus an extract-all button. Linking an item runs RequestGems, which stores the item's
 * grid and slot and sends a RequestItemGems packet. An ItemGemList passed to ReceiveGemList then
 * rebuilds the rows, the scroll range and the cost text. Every extract packet reuses the stored
 * grid and slot, pays in gold, and carries the tool's location when one is linked. LastGemCount
 * and the item link together decide the extract-all button and the cost line, and hiding the
 * window resets all of it.
 */
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.Network.ClientPackets;
using Library.Network.ServerPackets;
using Library.SystemModels;
using System.Drawing;
using System.Windows.Forms;

namespace Client.Scenes.Views
{
    public sealed class GemExtractDialog : DXWindow
    {
        /// <summary>
        /// Pixel height of one gem row; also used as the scroll bar and mouse-wheel step and as the
        /// extract-all button height, so one wheel notch moves the list by exactly one row.
        /// </summary>
        private const int RowHeight = 28;

        private DXItemGrid ItemGrid, ToolGrid;
        public DXItemCell ItemCell, ToolCell;
        private DXControl GemPanel, HeaderRow, ContentPanel;
        private DXVScrollBar ScrollBar;
        private DXLabel InfoLabel;

        private DXLabel CostTitleLabel, CostPerGemLabel, CostAllLabel;
        private DXButton ExtractAllButton;

        /// <summary>
        /// Row containers built by ReceiveGemList; kept so they can be disposed and repositioned
        /// when the list scrolls or is rebuilt.
        /// </summary>
        private readonly System.Collections.Generic.List<DXControl> GemRows = new System.Collections.Generic.List<DXControl>();

        /// <summary>
        /// Grid and slot of the item that was last requested; both extract paths send these instead
        /// of re-reading the link, so they target the item the gem list belongs to.
        /// </summary>
        private GridType CurrentGrid;
        private int CurrentSlot;
        /// <summary>
        /// Number of gems in the last received list; zero disables extract-all and blanks the total
        /// cost line.
        /// </summary>
        private int LastGemCount = 0;

        public override WindowType Type
        {
            get { return WindowType.None; }
        }

        public override bool CustomSize
        {
            get { return false; }
        }

        public override bool AutomaticVisibility
        {
            get { return true; }
        }

        public GemExtractDialog()
        {
            TitleLabel.Text = CEnvir.Language.GemExtractTitle;
            TitleLabel.Font = new Font("Tahoma", 9, FontStyle.Bold);
            TitleLabel.ForeColour = Color.FromArgb(255, 220, 160);
            TitleLabel.Outline = true;
            CloseButton.Visible = true;

            Movable = true;
            SetClientSize(new Size(350, 400));

            var itemLabel = new DXLabel
            {
                Parent = this,
                Text = CEnvir.Language.GemExtractItemLabel,
                ForeColour = Color.FromArgb(255, 220, 160),
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(70, 30),
                Size = new Size(80, 20),
                DrawFormat = TextFormatFlags.HorizontalCenter
            };

            var toolLabel = new DXLabel
            {
                Parent = this,
                Text = CEnvir.Language.GemExtractToolLabel,
                ForeColour = Color.FromArgb(255, 220, 160),
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(195, 30),
                Size = new Size(110, 20),
                DrawFormat = TextFormatFlags.HorizontalCenter
            };

            ItemGrid = new DXItemGrid
            {
                Parent = this,
                GridSize = new Size(1, 1),
                Location = new Point(90, 55),
                GridType = GridType.Inventory,
                Linked = true,
                AllowLink = true
            };
            ItemGrid.ItemGrid = new ClientUserItem[1];
            ItemCell = ItemGrid.Grid[0];
            ItemCell.ShowCountLabel = false;
            ItemCell.Hint = CEnvir.Language.GemExtractItemHint;
            // The handler reads InfoLabel, which is only created further down; this works because
            // the handler runs only when the link changes, after construction has finished.
            ItemCell.LinkChanged += (o, e) =>
            {
                if (ItemCell.Link?.Item != null)
                {
                    // Item loaded
                    InfoLabel.Text = CEnvir.Language.GemExtractRequesting;
                    InfoLabel.ForeColour = Color.FromArgb(255, 220, 160);
                    // The gem list is not built here; rows appear only once the reply reaches
                    // ReceiveGemList.
                    RequestGems();
                }
                else
                {
                    // Item removed
                    ClearGems();
                    InfoLabel.Text = CEnvir.Language.GemExtractInsertItem;
                    InfoLabel.ForeColour = Color.FromArgb(255, 220, 160);
                }
            };

            ToolGrid = new DXItemGrid
            {
                Parent = this,
                GridSize = new Size(1, 1),
                Location = new Point(230, 55),
                GridType = GridType.Inventory,
                Linked = true,
                AllowLink = true
            };
            ToolGrid.ItemGrid = new ClientUserItem[1];
            ToolCell = ToolGrid.Grid[0];
            ToolCell.ShowCountLabel = false;
            ToolCell.Hint = CEnvir.Language.GemExtractToolHint;

            new DXControl
            {
                Parent = this,
                Location = new Point(10, 95),
                Size = new Size(ClientArea.Width - 20, 2),
                BackColour = Color.FromArgb(120, 90, 40),
            };

            InfoLabel = new DXLabel
            {
                Parent = this,
                Text = CEnvir.Language.GemExtractInsertItem,
                ForeColour = Color.FromArgb(255, 220, 160),
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(16, 102),
                Size = new Size(ClientArea.Width - 32, 20),
                DrawFormat = TextFormatFlags.Default
            };

            GemPanel = new DXControl
            {
                Parent = this,
                Location = new Point(16, 125),
                Size = new Size(300, 190),
                Border = true,
                BorderColour = Color.FromArgb(150, 100, 50),
                BackColour = Color.FromArgb(20, 12, 8)
            };

            HeaderRow = new DXControl
            {
                Parent = GemPanel,
                Location = new Point(1, 1),
                Size = new Size(GemPanel.Size.Width - 2, 20),
                BackColour = Color.FromArgb(50, 30, 15),
                Border = true,
                BorderColour = Color.FromArgb(160, 110, 60)
            };

            new DXLabel
            {
                Parent = HeaderRow,
                Text = CEnvir.Language.GemExtractIconColumn,
                ForeColour = Color.FromArgb(255, 230, 180),
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(10, 2),
                Size = new Size(40, 16)
            };
            new DXLabel
            {
                Parent = HeaderRow,
                Text = CEnvir.Language.GemExtractNameColumn,
                ForeColour = Color.FromArgb(255, 230, 180),
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(55, 2),
                Size = new Size(150, 16)
            };
            new DXLabel
            {
                Parent = HeaderRow,
                Text = CEnvir.Language.GemExtractActionColumn,
                ForeColour = Color.FromArgb(255, 230, 180),
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(GemPanel.Size.Width - 70, 2),
                Size = new Size(60, 16),
                DrawFormat = TextFormatFlags.HorizontalCenter
            };

            ContentPanel = new DXControl
            {
                Parent = GemPanel,
                Location = new Point(1, 21),
                Size = new Size(GemPanel.Size.Width - 2, GemPanel.Size.Height - 22),
                BackColour = Color.FromArgb(20, 12, 8)
            };
            // The wheel is hooked on the content panel, on the window, and on every row, so
            // scrolling works wherever the pointer rests over the list.
            ContentPanel.MouseWheel += Scroll_MouseWheel;

            ScrollBar = new DXVScrollBar
            {
                Parent = this,
                Location = new Point(GemPanel.Location.X + GemPanel.Size.Width + 4, GemPanel.Location.Y),
                Size = new Size(14, GemPanel.Size.Height),
                Change = RowHeight
            };
            // Dragging or clicking the scroll bar moves the rows through this handler.
            ScrollBar.ValueChanged += (o, e) => UpdateRowPositions();

            CostTitleLabel = new DXLabel
            {
                Parent = this,
                Text = CEnvir.Language.GemExtractCostTitle,
                ForeColour = Color.FromArgb(255, 210, 140),
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(10, 315),
                Size = new Size(ClientArea.Width - 20, 20),
                DrawFormat = TextFormatFlags.HorizontalCenter
            };

            CostPerGemLabel = new DXLabel
            {
                Parent = this,
                Text = string.Format(CEnvir.Language.GemExtractPerGemCostFormat, 0),
                ForeColour = Color.White,
                Outline = false,
                Font = new Font("Tahoma", 7.25F, FontStyle.Bold),
                Location = new Point(10, 338),
                Size = new Size(ClientArea.Width - 20, 18),
                DrawFormat = TextFormatFlags.HorizontalCenter
            };

            CostAllLabel = new DXLabel
            {
                Parent = this,
                Text = CEnvir.Language.GemExtractAllEmpty,
                ForeColour = Color.White,
                Outline = false,
                Font = new Font("Tahoma", 7.25F, FontStyle.Bold),
                Size = new Size(GemPanel.Size.Width, 18),
                DrawFormat = TextFormatFlags.HorizontalCenter
            };
            // Placed under the gem panel's left edge at a fixed Y, matching the panel's width so
            // the centred text lines up with the list.
            CostAllLabel.Location = new Point(GemPanel.Location.X, 356);

            ExtractAllButton = new DXButton
            {
                Parent = this,
                ButtonType = ButtonType.Default,
                Size = new Size(200, RowHeight),
                Location = new Point((ClientArea.Width - 200) / 2, 382),
                Enabled = false
            };
            ExtractAllButton.Label.Text = CEnvir.Language.GemExtractAllButton;
            ExtractAllButton.Label.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            ExtractAllButton.Label.ForeColour = Color.FromArgb(255, 230, 180);
            // Returns early unless there are gems and an item is still linked; this repeats the
            // button's enabled condition in case the state changed since it was last refreshed.
            ExtractAllButton.MouseClick += (o, e) =>
            {
                if (LastGemCount <= 0 || ItemCell.Link == null || ItemCell.Link.Item == null)
                    return;

                CEnvir.Connection.Enqueue(new ExtractItemGems
                {
                    GridType = CurrentGrid,
                    Slot = CurrentSlot,
                    Indices = null,           // null = extract ALL
                    Currency = CurrencyType.Gold,
                    ToolGridType = ToolCell.Link?.GridType ?? GridType.None,
                    ToolSlot = ToolCell.Link?.Slot ?? -1
                });
            };

            MouseWheel += Scroll_MouseWheel;

            // These run last because they write to CostPerGemLabel, CostAllLabel and
            // ExtractAllButton, which must already exist; with no item linked they show a per-gem
            // cost of 0, the empty total text, and a disabled button.
            UpdateCostLabel();
            UpdateExtractAllState();
        }

        public override void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            base.OnIsVisibleChanged(oValue, nValue);

            // Only the hide transition resets state; showing the window keeps whatever is linked.
            if (!nValue)
            {
                ItemCell.Link = null;
                ToolCell.Link = null;
                // Fresh one-slot arrays drop any item left in the cells, so the next opening
                // starts empty.
                ItemGrid.ItemGrid = new ClientUserItem[1];
                ToolGrid.ItemGrid = new ClientUserItem[1];
                // The rows and info text are reset directly here as well.
                ClearGems();
                InfoLabel.Text = CEnvir.Language.GemExtractInsertItem;
                InfoLabel.ForeColour = Color.FromArgb(255, 220, 160);
            }
        }

        /// <summary>
        /// Moves the list by one row per wheel notch, clamped to the range 0 through MaxValue.
        /// </summary>
        private void Scroll_MouseWheel(object sender, MouseEventArgs e)
        {
            // When MaxValue is zero, all rows fit and the wheel does nothing.
            if (ScrollBar.MaxValue <= 0) return;
            // A negative Delta, meaning the wheel turns toward the user, increases the offset and
            // scrolls down; a positive Delta scrolls up.
            int delta = e.Delta < 0 ? RowHeight : -RowHeight;
            int newVal = ScrollBar.Value + delta;
            if (newVal < 0) newVal = 0;
            if (newVal > ScrollBar.MaxValue) newVal = ScrollBar.MaxValue;
            // Stops when clamping left the value unchanged, for example a wheel-down at the
            // bottom, so rows are not repositioned for nothing.
            if (newVal == ScrollBar.Value) return;
            ScrollBar.Value = newVal;
            UpdateRowPositions();
        }

        /// <summary>
        /// Each row's Tag holds the Y it was created at; its shown Y is that value minus the scroll
        /// offset, e.g. a row created at 56 with offset 28 is drawn at 28.
        /// </summary>
        private void UpdateRowPositions()
        {
            int scrollOffset = ScrollBar.Value;
            foreach (var row in GemRows)
            {
                // Only controls whose Tag is an int are moved; every row built by ReceiveGemList
                // sets one.
                if (row.Tag is int orig)
                {
                    row.Location = new Point(row.Location.X, orig - scrollOffset);
                    row.Size = row.Size;
                }
            }
        }

        /// <summary>
        /// Disposes every row and sets the scroll bar, gem count, cost text and extract-all button
        /// back to the empty state; ReceiveGemList calls it first so a new list never stacks on an
        /// old one.
        /// </summary>
        private void ClearGems()
        {
            foreach (var row in GemRows) row.Dispose();
            GemRows.Clear();
            ScrollBar.Value = 0;
            ScrollBar.MaxValue = 0;
            LastGemCount = 0;
            UpdateCostLabel();
            UpdateExtractAllState();
        }

        private void RequestGems()
        {
            // If the item is gone by the time of the request, the window falls back to the empty
            // state and sends nothing.
            if (ItemCell.Link?.Item == null)
            {
                ClearGems();
                InfoLabel.Text = CEnvir.Language.GemExtractInsertItem;
                InfoLabel.ForeColour = Color.FromArgb(255, 220, 160);
                return;
            }

            // Stored before the request so later extract packets target the same grid and slot
            // even if the link is read differently afterwards.
            CurrentGrid = ItemCell.Link.GridType;
            CurrentSlot = ItemCell.Link.Slot;
            CEnvir.Connection.Enqueue(new RequestItemGems { GridType = CurrentGrid, Slot = CurrentSlot });
        }

        /// <summary>
        /// Rebuilds the gem rows from a received list, one row per gem in list order, and derives
        /// the scroll range and costs from the count.
        /// </summary>
        public void ReceiveGemList(ItemGemList p)
        {
            ClearGems();

            // A null or empty list leaves no rows and shows an orange notice; the cost line stays
            // empty because ClearGems already set the count to zero.
            if (p.Gems == null || p.Gems.Count == 0)
            {
                LastGemCount = 0;
                InfoLabel.Text = CEnvir.Language.GemExtractNoEmbeddedGems;
                InfoLabel.ForeColour = Color.Orange;
                return;
            }

            LastGemCount = p.Gems.Count;

            InfoLabel.Text = string.Format(CEnvir.Language.GemExtractEmbeddedCountFormat, LastGemCount);
            InfoLabel.ForeColour = Color.FromArgb(255, 220, 160);

            int y = 0;
            int gemIndex = 0;
            // Each row is placed RowHeight below the previous one, and its Tag keeps that Y as the
            // base for scrolling.
            foreach (var gem in p.Gems)
            {
                var row = new DXControl
                {
                    Parent = ContentPanel,
                    Size = new Size(ContentPanel.Size.Width - 4, RowHeight),
                    Location = new Point(2, y),
                    BackColour = Color.FromArgb(30, 18, 10),
                    Tag = y
                };
                row.MouseWheel += Scroll_MouseWheel;
                GemRows.Add(row);

                // Gem item cell (via ItemInfo) or fallback image icon.
                ItemInfo gemItemInfo = null;
                // Linear search for the gem's item definition by index; the first match is used.
                foreach (var ii in Globals.ItemInfoList.Binding)
                {
                    if (ii.Index == gem.ItemInfoIndex) { gemItemInfo = ii; break; }
                }

                // A matching definition gets a read-only item cell holding a one-count item;
                // otherwise only the gem's icon image is drawn from the item library.
                if (gemItemInfo != null)
                {
                    var itemCell = new DXItemCell
                    {
                        Parent = row,
                        Location = new Point(4, 2),
                        FixedBorder = true,
                        Border = true,
                        ReadOnly = true,
                        ItemGrid = new ClientUserItem[1],
                        Slot = 0,
                        FixedBorderColour = true,
                        ShowCountLabel = false
                    };
                    var userItem = new ClientUserItem(gemItemInfo, 1);
                    itemCell.ItemGrid[0] = userItem;
                    itemCell.Item = userItem;
                    itemCell.RefreshItem();
                }
                else
                {
                    var icon = new DXImageControl
                    {
                        Parent = row,
                        LibraryFile = LibraryFile.ItemInfo,
                        Index = gem.Icon,
                        Location = new Point(6, 4)
                    };
                }

                var nameLabel = new DXLabel
                {
                    Parent = row,
                    Text = gem.ItemName,
                    ForeColour = Color.White,
                    Outline = false,
                    Font = new Font("Tahoma", 8.25F, FontStyle.Regular),
                    Location = new Point(45, 6),
                    Size = new Size(160, 18),
                    DrawFormat = TextFormatFlags.VerticalCenter
                };

                var btn = new DXButton
                {
                    Parent = row,
                    ButtonType = ButtonType.SmallButton,
                    Size = new Size(62, 22),
                    Location = new Point(row.Size.Width - 70, 3)
                };
                btn.Label.Text = CEnvir.Language.GemExtractButton;
                btn.Label.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
                // Copies the counter for this iteration because gemIndex is declared outside the
                // loop; without the copy every button's handler would see the final count instead
                // of its own position.
                int captured = gemIndex;
                btn.MouseClick += (o, e) =>
                {
                    CEnvir.Connection.Enqueue(new ExtractItemGems
                    {
                        GridType = CurrentGrid,
                        Slot = CurrentSlot,
                        Indices = new System.Collections.Generic.List<int> { captured },
                        Currency = CurrencyType.Gold,
                        ToolGridType = ToolCell.Link?.GridType ?? GridType.None,
                        ToolSlot = ToolCell.Link?.Slot ?? -1
                    });
                };

                // Advances the layout to the next row; after the loop y equals gem count times
                // RowHeight.
                y += RowHeight;
                gemIndex++;
            }

            int totalHeight = y;
            int visibleHeight = this.ContentPanel.Size.Height;
            // The scroll range is how far the rows overflow the content area, e.g. eight rows are
            // 224 high against 168 visible (190 panel minus 22 header), giving a maximum offset of
            // 56.
            ScrollBar.MaxValue = totalHeight > visibleHeight ? (totalHeight - visibleHeight) : 0;
            // Resetting to the top and repositioning at once places every row at its stored Y.
            ScrollBar.Value = 0;
            UpdateRowPositions();
            UpdateCostLabel();
            UpdateExtractAllState();
        }

        /// <summary>
        /// Shows the per-gem gold cost from the linked item's rarity, and the total for extracting
        /// all gems as 75% of count times per-gem cost.
        /// </summary>
        private void UpdateCostLabel()
        {
            // With no linked item, or no item info, the per-gem cost is 0.
            int perGem = ItemCell?.Link?.Item?.Info != null
                ? GetExtractCostPerGem(ItemCell.Link.Item.Info.Rarity)
                : 0;

            CostPerGemLabel.Text = string.Format(CEnvir.Language.GemExtractPerGemCostFormat, perGem);

            // With no gems, or no per-gem cost, the total line shows the empty text and no figure.
            if (LastGemCount == 0 || perGem <= 0)
            {
                CostAllLabel.Text = CEnvir.Language.GemExtractAllEmpty;
                return;
            }

            // The count is cast to long before multiplying so large products do not overflow int;
            // e.g. three gems at 75000 give 225000, then 168750.
            long refund = (long)LastGemCount * perGem * 75 / 100;
            CostAllLabel.Text = string.Format(CEnvir.Language.GemExtractAllCostFormat, refund);
        }

        private void UpdateExtractAllState()
        {
            // Extract-all is enabled only while the last list had gems and an item is still
            // linked.
            ExtractAllButton.Enabled = LastGemCount > 0 && ItemCell.Link?.Item != null;
        }

        /// <summary>
        /// Maps item rarity to a gold cost per gem; any rarity not listed falls to the default,
        /// which returns the same amount as Common.
        /// </summary>
        private static int GetExtractCostPerGem(Rarity rarity)
        {
            switch (rarity)
            {
                case Rarity.Common:    return 25000;
                case Rarity.Refined:   return 75000;
                case Rarity.Superior:  return 200000;
                case Rarity.Elite:     return 500000;
                case Rarity.Epic:      return 1250000;
                case Rarity.Legendary: return 3000000;
                default:               return 25000;
            }
        }
    }
}
