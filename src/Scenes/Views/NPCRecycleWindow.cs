/*
 * Lets the player drop one crafted item into a single linked slot, works out which recipe produced
 * it, lists the ingredient amounts that recycling it would give back, and queues an NPCRecycle
 * packet either to recycle the item or to clean its negative resistances. Horse runes take a
 * separate path: instead of a refund list, the window shows the gold and catalyst cost of
 * resetting the rune's upgrade level. RefreshAll is the hub. It runs on link changes, SetPage,
 * becoming visible and language refresh. It first resolves the recipe into Crafting,
 * ProfessionCrafting, ProfessionDesign and ResolveMessage. Then RebuildRows and the two Can*
 * checks read that shared state to build the rows, enable the buttons and pick the status text.
 * Rows live on ReturnsContent, which slides inside the clipping ReturnsViewport as the scrollbar
 * value changes.
 */
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Library;
using Library.Network.ClientPackets;
using Library.SystemModels;
using MirDB;

namespace Client.Scenes.Views
{
    public sealed class NPCRecycleWindow : DXWindow
    {
        /// <summary>
        /// Pixel height of each refund row and also the scrollbar step, so content height is always
        /// row count times 28.
        /// </summary>
        private const int RowHeight = 28;
        private static readonly Color MirGold = Color.FromArgb(198, 166, 99);
        private static readonly Color BorderGold = Color.FromArgb(99, 83, 50);
        /// <summary>
        /// Black at alpha 70, a translucent backing shared by the panel, viewport and content
        /// surfaces.
        /// </summary>
        private static readonly Color PanelBack = Color.FromArgb(70, 0, 0, 0);

        /// <summary>
        /// One-cell grid backed by ItemArray; its single cell links to the player's real inventory
        /// cell rather than owning the item.
        /// </summary>
        public DXItemGrid ItemGrid;
        /// <summary>
        /// The grid's only cell; Link, Link.Item and LinkedCount on it are what every check and
        /// packet in this window read.
        /// </summary>
        public DXItemCell ItemCell;

        private DXLabel HelpLabel;
        private DXLabel StatusLabel;

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        /// <summary>
        /// Set by RefreshAll only when the item is not a horse rune and not a profession output;
        /// null otherwise.
        /// </summary>
        public CraftingInfo Crafting { get; private set; }

        // ProfessionItems (Smithing / Alchemy / Cooking) preview — set when the player puts
        // a ProfessionItem in the slot. Mutually exclusive with Crafting in CanRecycle / RebuildRows.
        public CraftingRecipeInfo ProfessionCrafting { get; private set; }

        private DXButton RecycleButton;
        private DXButton CleanDisButton;

        private DXControl ReturnsPanel;
        private DXControl HeaderRow;
        private DXControl ReturnsViewport;
        private DXControl ReturnsContent;
        private DXVScrollBar ReturnsScroll;
        private DXLabel EmptyLabel;

        /// <summary>
        /// Backing store for ItemGrid, sized 1 to match the 1x1 GridSize.
        /// </summary>
        private readonly ClientUserItem[] ItemArray = new ClientUserItem[1];

        /// <summary>
        /// Row controls created by AddRow, kept so ClearRows can dispose them; the count also
        /// drives row colour alternation and content height.
        /// </summary>
        private readonly System.Collections.Generic.List<DXControl> ReturnRows = new System.Collections.Generic.List<DXControl>();
        /// <summary>
        /// Design number resolved alongside ProfessionCrafting; 0 whenever no profession recipe
        /// applies.
        /// </summary>
        private int ProfessionDesign;

        /// <summary>
        /// NPC page supplied through SetPage; GetCurrencyInfo prefers its currency.
        /// </summary>
        private NPCPage Page;

        /// <summary>
        /// Reason the last resolve failed, or null when a recipe resolved or the item is a horse
        /// rune; reused as the fallback status and empty-list text.
        /// </summary>
        private string ResolveMessage;

        /// <summary>
        /// Lays out a fixed 360x450 client area from top to bottom; later controls are positioned
        /// from earlier ones, so moving ReturnsPanel also moves StatusLabel and both buttons.
        /// </summary>
        public NPCRecycleWindow()
        {
            TitleLabel.Text = CEnvir.Language.NPCRecycleTitle;
            TitleLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            TitleLabel.ForeColour = MirGold;
            TitleLabel.Outline = true;

            CloseButton.Visible = true;
            Movable = true;
            SetClientSize(new Size(360, 450));

            DXLabel craftedItemLabel = new()
            {
                Parent = this,
                Text = CEnvir.Language.NPCRecycleCraftedItemLabel,
                ForeColour = MirGold,
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(20, 34),
                Size = new Size(80, 18),
            };

            ItemGrid = new DXItemGrid
            {
                Parent = this,
                GridSize = new Size(1, 1),
                Location = new Point(24, 56),
                GridType = GridType.CraftItem,
                Linked = true,
                AllowLink = true,
                ItemGrid = ItemArray,
            };
            // Index 0 is the only cell because GridSize is 1x1.
            ItemCell = ItemGrid.Grid[0];
            ItemCell.ShowCountLabel = true;
            ItemCell.Hint = CEnvir.Language.NPCRecyclePutCraftedItemHereHint;
            // Linking or unlinking an item is the main trigger that re-resolves the recipe and
            // rebuilds the refund list.
            ItemCell.LinkChanged += (o, e) => RefreshAll();

            HelpLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Text = CEnvir.Language.NPCRecycleHelpText,
                ForeColour = Color.Gainsboro,
                Outline = true,
                Font = new Font("Tahoma", 8.25F),
                Location = new Point(80, 52),
                Size = new Size(ClientArea.Width - 100, 42),
                DrawFormat = TextFormatFlags.WordBreak,
            };

            // Width leaves 32 px spare so the 14 px scrollbar fits 2 px to the right of the panel.
            ReturnsPanel = new DXControl
            {
                Parent = this,
                Location = new Point(14, 108),
                Size = new Size(ClientArea.Width - 32, 220),
                Border = true,
                BorderColour = BorderGold,
                BackColour = PanelBack,
            };

            // Column header at the top of the panel; the viewport starts below it, at y 21.
            HeaderRow = new DXControl
            {
                Parent = ReturnsPanel,
                Location = new Point(1, 1),
                Size = new Size(ReturnsPanel.Size.Width - 2, 20),
                Border = true,
                BorderColour = BorderGold,
                BackColour = Color.FromArgb(45, 25, 10),
            };

            DXLabel refundHeaderLabel = new()
            {
                Parent = HeaderRow,
                Text = CEnvir.Language.NPCRecycleRefundColumn,
                ForeColour = Color.FromArgb(255, 230, 180),
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(44, 2),
                Size = new Size(180, 16),
            };

            DXLabel amountHeaderLabel = new()
            {
                Parent = HeaderRow,
                Text = CEnvir.Language.NPCRecycleAmountColumn,
                ForeColour = Color.FromArgb(255, 230, 180),
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(HeaderRow.Size.Width - 90, 2),
                Size = new Size(78, 16),
                DrawFormat = TextFormatFlags.HorizontalCenter,
            };

            // Sits below the 20 px header and is 22 px shorter than the panel to allow for the
            // header and the 1 px borders; it clips ReturnsContent to the visible area.
            ReturnsViewport = new DXControl
            {
                Parent = ReturnsPanel,
                Location = new Point(1, 21),
                Size = new Size(ReturnsPanel.Size.Width - 2, ReturnsPanel.Size.Height - 22),
                BackColour = PanelBack,
            };
            // Wheel handlers are attached to the viewport, the content and every row child, so
            // scrolling works wherever the cursor rests over the list.
            ReturnsViewport.MouseWheel += ReturnsScroll_DoMouseWheel;

            // Tall surface that holds the rows; scrolling moves this control's Location instead of
            // moving each row.
            ReturnsContent = new DXControl
            {
                Parent = ReturnsViewport,
                Location = Point.Empty,
                Size = ReturnsViewport.Size,
                BackColour = PanelBack,
            };
            ReturnsContent.MouseWheel += ReturnsScroll_DoMouseWheel;

            // Starts with MaxValue equal to VisibleSize, which leaves no scroll range, so
            // HideWhenNoScroll keeps it hidden until rows overflow. Each step moves one row.
            ReturnsScroll = new DXVScrollBar
            {
                Parent = this,
                Location = new Point(ReturnsPanel.Location.X + ReturnsPanel.Size.Width + 2, ReturnsPanel.Location.Y),
                Size = new Size(14, ReturnsPanel.Size.Height),
                Change = RowHeight,
                VisibleSize = ReturnsViewport.Size.Height,
                MaxValue = ReturnsViewport.Size.Height,
                HideWhenNoScroll = true,
            };
            // Keeps the content offset in step with the bar.
            ReturnsScroll.ValueChanged += (o, e) => UpdateRowPositions();

            // Parented to the viewport, not the content, so it stays in place while scrolling; it
            // shows both the empty prompt and failure or horse-rune status text.
            EmptyLabel = new DXLabel
            {
                Parent = ReturnsViewport,
                Text = CEnvir.Language.NPCRecycleEmptyPutItem,
                ForeColour = Color.Silver,
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Italic),
                Location = new Point(10, 10),
                Size = new Size(ReturnsViewport.Size.Width - 20, 18),
                DrawFormat = TextFormatFlags.HorizontalCenter,
            };

            // Single status line under the panel; RefreshAll colours it green when an action is
            // available and red when none is.
            StatusLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Text = string.Empty,
                ForeColour = Color.LightGray,
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(16, ReturnsPanel.Location.Y + ReturnsPanel.Size.Height + 8),
                Size = new Size(ClientArea.Width - 24, 18),
                DrawFormat = TextFormatFlags.HorizontalCenter,
            };

            // Starts disabled; only RefreshAll enables it, after CanRecycle passes.
            RecycleButton = new DXButton
            {
                Parent = this,
                Size = new Size(ClientArea.Width - 24, DXControl.SmallButtonHeight),
                Location = new Point(12, StatusLabel.Location.Y + StatusLabel.Size.Height + 6),
                ButtonType = ButtonType.SmallButton,
                Enabled = false,
            };
            RecycleButton.Label.Text = CEnvir.Language.NPCRecycleButton;
            RecycleButton.MouseClick += RecycleButton_MouseClick;

            // Starts disabled; enabled by RefreshAll only when CanCleanNegativeResistance passes.
            CleanDisButton = new DXButton
            {
                Parent = this,
                Size = new Size(ClientArea.Width - 24, DXControl.SmallButtonHeight),
                Location = new Point(12, RecycleButton.Location.Y + RecycleButton.Size.Height + 6),
                ButtonType = ButtonType.SmallButton,
                Enabled = false,
            };
            CleanDisButton.Label.Text = CEnvir.Language.NPCRecycleCleanNegativeResButton;
            CleanDisButton.MouseClick += CleanDisButton_MouseClick;
        }

        /// <summary>
        /// Stores the page, then recomputes everything so the new context takes effect at once.
        /// </summary>
        public void SetPage(NPCPage page)
        {
            Page = page;
            RefreshAll();
        }

        /// <summary>
        /// Hiding unlinks the item and resets every piece of state and scroll geometry to its
        /// constructed values; showing recomputes from whatever is linked.
        /// </summary>
        public override void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            base.OnIsVisibleChanged(oValue, nValue);

            if (!IsVisible)
            {
                // Releases the link to the inventory cell so the item is not left attached to a
                // closed window.
                ItemGrid?.ClearLinks();
                Crafting = null;
                ProfessionCrafting = null;
                ProfessionDesign = 0;
                ResolveMessage = null;
                ClearRows();
                EmptyLabel.Visible = true;
                EmptyLabel.Text = CEnvir.Language.NPCRecycleEmptyPutItem;
                StatusLabel.Text = string.Empty;
                StatusLabel.ForeColour = Color.LightGray;
                RecycleButton.Enabled = false;
                CleanDisButton.Enabled = false;
                ReturnsScroll.Value = 0;
                ReturnsScroll.VisibleSize = ReturnsViewport.Size.Height;
                ReturnsScroll.MaxValue = ReturnsViewport.Size.Height;
                ReturnsContent.Location = Point.Empty;
                ReturnsContent.Size = ReturnsViewport.Size;
            }
            else
            {
                RefreshAll();
            }
        }

        private void ReturnsScroll_DoMouseWheel(object sender, MouseEventArgs e)
        {
            ReturnsScroll.DoMouseWheel(sender, e);
        }

        /// <summary>
        /// Rechecks CanRecycle because state may have changed since the button was enabled. The
        /// packet names the item by grid type, slot and linked count, not by object.
        /// </summary>
        private void RecycleButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (GameScene.Game.Observer) return;
            if (!CanRecycle(out _)) return;

            if (ItemCell.Link == null) return;

            NPCRecycle p = new()
            {
                Item = new CellLinkInfo
                {
                    Count = ItemCell.LinkedCount,
                    GridType = ItemCell.Link.GridType,
                    Slot = ItemCell.Link.Slot,
                },
            };

            // The source cell is locked before the slot is unlinked, and the button is disabled,
            // so the same item cannot be sent again while the request is outstanding.
            ItemCell.Link.Locked = true;
            ItemCell.Link = null;
            CEnvir.Enqueue(p);
            RecycleButton.Enabled = false;
        }

        /// <summary>
        /// Cleaning always sends a count of 1 with CleanNegativeResistance set. Unlike recycling,
        /// the link is kept, so the item stays in the slot. Both buttons are disabled until the
        /// next refresh.
        /// </summary>
        private void CleanDisButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (GameScene.Game.Observer) return;
            if (!CanCleanNegativeResistance(out _)) return;

            if (ItemCell.Link == null) return;

            NPCRecycle p = new()
            {
                CleanNegativeResistance = true,
                Item = new CellLinkInfo
                {
                    Count = 1,
                    GridType = ItemCell.Link.GridType,
                    Slot = ItemCell.Link.Slot,
                },
            };

            ItemCell.Link.Locked = true;
            CEnvir.Enqueue(p);
            RecycleButton.Enabled = false;
            CleanDisButton.Enabled = false;
        }

        /// <summary>
        /// Only the title is set directly; every other dynamic text is rebuilt through RefreshAll.
        /// </summary>
        public void RefreshLanguage()
        {
            TitleLabel.Text = CEnvir.Language.NPCRecycleTitle;
            RefreshAll();
        }

        /// <summary>
        /// Order matters. Recipe state must be resolved before RebuildRows and the Can* checks,
        /// because all of them read Crafting, ProfessionCrafting, ProfessionDesign and
        /// ResolveMessage.
        /// </summary>
        private void RefreshAll()
        {
            ClientUserItem item = ItemCell.Link?.Item;
            // The same button doubles as the horse-rune reset action, so its caption follows the
            // linked item.
            RecycleButton.Label.Text = IsHorseRune(item) ? LR("RESET HORSE RUNE", "RESETUJ RUNĘ KONIA") : CEnvir.Language.NPCRecycleButton;

            // Horse runes clear all recipe state, so CanRecycle routes to the horse-rune check and
            // the clean check reports that cleaning is unavailable.
            if (IsHorseRune(item))
            {
                ProfessionCrafting = null;
                ProfessionDesign = 0;
                Crafting = null;
                ResolveMessage = null;
            }
            else
            {
            // ProfessionItems recipes take priority over regular CraftingInfo recipes for the same item.
            // Try profession first; CraftingInfo only when the item isn't a profession output.
            ProfessionCrafting = ResolveProfessionCrafting(item, out int resolvedDesign);
            ProfessionDesign = resolvedDesign;
            // ResolveCrafting runs only when no profession recipe matched. It overwrites
            // ResolveMessage, so the final message comes from the legacy lookup.
            Crafting = ProfessionCrafting == null ? ResolveCrafting(item) : null;
            }

            RebuildRows();

            // Both checks run independently. If both pass, a combined message is shown. If only
            // one passes, its own message is shown in green. If neither passes, the recycle reason
            // is shown in red, so the clean reason is not displayed.
            bool canRecycle = CanRecycle(out string status);
            bool canCleanDis = CanCleanNegativeResistance(out string cleanStatus);
            RecycleButton.Enabled = canRecycle;
            CleanDisButton.Enabled = canCleanDis;

            if (canRecycle && canCleanDis)
            {
                StatusLabel.Text = CEnvir.Language.NPCRecycleReadyRecycleOrClean;
                StatusLabel.ForeColour = Color.FromArgb(140, 220, 140);
                return;
            }

            if (canRecycle)
            {
                StatusLabel.Text = status;
                StatusLabel.ForeColour = Color.FromArgb(140, 220, 140);
                return;
            }

            if (canCleanDis)
            {
                StatusLabel.Text = cleanStatus;
                StatusLabel.ForeColour = Color.FromArgb(140, 220, 140);
                return;
            }

            StatusLabel.Text = status;
            StatusLabel.ForeColour = Color.FromArgb(230, 150, 150);
        }

        /// <summary>
        /// An item resolves only if its CraftingOriginIndex is positive, a recipe with that Index
        /// exists, that recipe's ResultItem has the same Index as the item's Info, and ResultAmount
        /// is positive. For example, origin 12 pointing at a recipe that makes a different item
        /// yields NotCraftingResult.
        /// </summary>
        private CraftingInfo ResolveCrafting(ClientUserItem item)
        {
            ResolveMessage = null;

            if (item?.Info == null)
            {
                ResolveMessage = CEnvir.Language.NPCRecycleEmptyPutItem;
                return null;
            }

            if (item.CraftingOriginIndex <= 0)
            {
                ResolveMessage = CEnvir.Language.NPCRecycleNotCraftingResult;
                return null;
            }

            CraftingInfo recipe = Globals.CraftingInfoList.Binding.FirstOrDefault(x => x != null && x.Index == item.CraftingOriginIndex);
            if (recipe?.ResultItem == null || recipe.ResultItem.Index != item.Info.Index || recipe.ResultAmount <= 0)
            {
                ResolveMessage = CEnvir.Language.NPCRecycleNotCraftingResult;
                return null;
            }

            return recipe;
        }

        /// <summary>
        /// The design is read before the null check so the out value is always assigned. A
        /// non-positive origin index returns null without a message, leaving the wording to
        /// ResolveCrafting.
        /// </summary>
        private CraftingRecipeInfo ResolveProfessionCrafting(ClientUserItem item, out int design)
        {
            // Design defaults to 0 (none); valid designs are 1/2/3.
            design = item?.ProfessionCraftingOriginDesign ?? 0;
            ResolveMessage = null;

            if (item?.Info == null)
            {
                ResolveMessage = CEnvir.Language.NPCRecycleEmptyPutItem;
                return null;
            }

            if (item.ProfessionCraftingOriginIndex <= 0)
                return null; // not a profession item — caller falls back to CraftingInfo

            if (design < 1 || design > 3)
            {
                ResolveMessage = CEnvir.Language.NPCRecycleNotCraftingResult;
                return null;
            }

            // If the recipe list itself is null, recipe stays null and the check below reports
            // NotCraftingResult.
            CraftingRecipeInfo recipe = Globals.CraftingRecipeInfoList?.Binding.FirstOrDefault(
                x => x != null && x.Index == item.ProfessionCraftingOriginIndex);

            // Beyond matching the result item and amount, the recorded design must exist on the
            // recipe; otherwise GetDesignIngredients would have nothing valid to refund.
            if (recipe?.ResultItem == null || recipe.ResultItem.Index != item.Info.Index
                || recipe.ResultAmount <= 0 || !CraftingRecipeDialog.HasDesign(recipe, design))
            {
                ResolveMessage = CEnvir.Language.NPCRecycleNotCraftingResult;
                return null;
            }

            return recipe;
        }

        /// <summary>
        /// Status starts as the resolve message, so the early return for an unresolved recipe keeps
        /// that reason. Success needs a linked item, a resolved recipe, a positive linked count and
        /// at least one ingredient whose refund comes to 1 or more.
        /// </summary>
        private bool CanRecycle(out string status)
        {
            status = ResolveMessage ?? string.Empty;

            if (ItemCell.Link?.Item == null)
            {
                status = string.IsNullOrEmpty(status) ? CEnvir.Language.NPCRecycleEmptyPutItem : status;
                return false;
            }

            if (IsHorseRune(ItemCell.Link.Item))
            {
                return CanRecycleHorseRune(ItemCell.Link.Item, out status);
            }

            if (Crafting == null && ProfessionCrafting == null)
                return false;

            if (ItemCell.LinkedCount <= 0)
            {
                status = CEnvir.Language.NPCRecycleInvalidAmount;
                return false;
            }

            bool hasReturns = false;
            if (ProfessionCrafting != null)
            {
                foreach (CraftingDesignIngredientInfo ingredient in CraftingRecipeDialog.GetDesignIngredients(ProfessionCrafting, ProfessionDesign))
                {
                    if (ingredient?.Item == null) continue;
                    if (GetIngredientRefundAmount(ingredient.Item, ingredient.Amount) > 0L) { hasReturns = true; break; }
                }
            }
            else
            {
                foreach (CraftingIngredientInfo ingredient in Crafting.Ingredients)
                {
                    if (ingredient?.Item == null) continue;
                    if (GetIngredientRefundAmount(ingredient.Item, ingredient.Amount) > 0L) { hasReturns = true; break; }
                }
            }

            if (!hasReturns)
            {
                status = CEnvir.Language.NPCRecycleZeroRefund;
                return false;
            }

            status = string.Format(CEnvir.Language.NPCRecycleReadyRecycleFormat, ItemCell.LinkedCount);
            return true;
        }

        /// <summary>
        /// Cleaning needs only a resolved recipe of either kind and at least one negative added
        /// stat; the refund amounts do not matter. For horse runes ResolveMessage is null, so the
        /// status falls back to CannotCleanHere.
        /// </summary>
        private bool CanCleanNegativeResistance(out string status)
        {
            status = string.Empty;

            if (ItemCell.Link?.Item == null)
            {
                status = CEnvir.Language.NPCRecycleEmptyPutItem;
                return false;
            }

            if (Crafting == null && ProfessionCrafting == null)
            {
                status = ResolveMessage ?? CEnvir.Language.NPCRecycleCannotCleanHere;
                return false;
            }

            if (!HasNegativeResistance(ItemCell.Link.Item))
            {
                status = CEnvir.Language.NPCRecycleNoNegativeResistance;
                return false;
            }

            status = CEnvir.Language.NPCRecycleReadyCleanNegativeResistance;
            return true;
        }

        /// <summary>
        /// True if any of the nine listed added stats is below zero; an item with no AddedStats
        /// counts as clean.
        /// </summary>
        private bool HasNegativeResistance(ClientUserItem item)
        {
            if (item?.AddedStats == null) return false;

            return item.AddedStats[Stat.MagicResist] < 0
                || item.AddedStats[Stat.PoisonResist] < 0
                || item.AddedStats[Stat.HealthRecovery] < 0
                || item.AddedStats[Stat.ManaRecovery] < 0
                || item.AddedStats[Stat.PoisonRecovery] < 0
                || item.AddedStats[Stat.CriticalChance] < 0
                || item.AddedStats[Stat.CriticalDamage] < 0
                || item.AddedStats[Stat.Holy] < 0
                || item.AddedStats[Stat.Freezing] < 0;
        }

        private bool IsHorseRune(ClientUserItem item)
        {
            return item?.Info != null && item.Info.ItemType == ItemType.HorseRune;
        }

        /// <summary>
        /// Level 1 is +0, so level 4 gives +3. A null item counts as level 1, and Max keeps the
        /// result from going negative.
        /// </summary>
        private int GetHorseRunePlus(ClientUserItem item)
        {
            return System.Math.Max(0, (item?.Level ?? 1) - 1);
        }

        /// <summary>
        /// Per-step upgrade cost by tier: +1 to +3 cost 250,000, +4 to +6 cost 750,000, +7 to +9
        /// cost 2,000,000, and +10 or higher cost 5,000,000.
        /// </summary>
        private long GetHorseRuneUpgradeCost(int nextPlus)
        {
            if (nextPlus <= 3) return 250000L;
            if (nextPlus <= 6) return 750000L;
            if (nextPlus <= 9) return 2000000L;
            return 5000000L;
        }

        private long GetHorseRuneRecycleRefundAmount(int plus)
        {
            return 0L; // Resetting a Horse Rune is not a disassembly refund.
        }

        /// <summary>
        /// Sums the upgrade costs for steps 1 to min(10, plus), takes 25% rounded up, and applies a
        /// floor of 250,000. For +5, the total is 3×250,000 + 2×750,000 = 2,250,000, giving
        /// 562,500. For +1, 62,500 is raised to 250,000. For +12, the sum is capped at 14,000,000,
        /// giving 3,500,000.
        /// </summary>
        private long GetHorseRuneResetGoldCost(int plus)
        {
            if (plus <= 0) return 0L;

            long total = 0L;
            int max = System.Math.Min(10, plus);
            for (int nextPlus = 1; nextPlus <= max; nextPlus++)
            {
                total += GetHorseRuneUpgradeCost(nextPlus);
            }

            return System.Math.Max(250000L, (long)System.Math.Ceiling(total * 0.25M));
        }

        /// <summary>
        /// One catalyst per three levels, rounded up: +1 to +3 need 1, +4 needs 2, +7 needs 3 and
        /// +10 needs 4. Zero or less needs none.
        /// </summary>
        private int GetHorseRuneResetCatalystCount(int plus)
        {
            return plus <= 0 ? 0 : System.Math.Max(1, (plus + 2) / 3);
        }

        /// <summary>
        /// Looks the catalyst up by item name, ignoring case, and takes the first match; null leads
        /// CanRecycleHorseRune to report that reset is not configured.
        /// </summary>
        private ItemInfo GetHorseRuneResetCatalyst()
        {
            return Globals.ItemInfoList.Binding.FirstOrDefault(x =>
                string.Equals(x.ItemName, "Gem Essence", System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds up Count across every inventory stack whose Info is the same ItemInfo reference, so
        /// split stacks are combined.
        /// </summary>
        private long GetInventoryCount(ItemInfo info)
        {
            if (info == null || GameScene.Game?.Inventory == null) return 0L;
            long count = 0L;
            foreach (ClientUserItem invItem in GameScene.Game.Inventory)
            {
                if (invItem?.Info == info) count += invItem.Count;
            }
            return count;
        }

        /// <summary>
        /// Horse-rune texts are not in CEnvir.Language, so this picks the Polish string when
        /// Config.Language equals "Polish" (ignoring case) and English otherwise.
        /// </summary>
        private static string LR(string english, string polish)
        {
            return string.Equals(Config.Language, "Polish", System.StringComparison.OrdinalIgnoreCase) ? polish : english;
        }

        /// <summary>
        /// Falls back in order: the current page's currency, then the first recycle page that has a
        /// currency, then the first gold currency.
        /// </summary>
        private CurrencyInfo GetCurrencyInfo()
        {
            return Page?.Currency
                ?? Globals.NPCPageList.Binding
                    .Where(x => x.DialogType == NPCDialogType.Recycle && x.Currency != null)
                    .Select(x => x.Currency)
                    .FirstOrDefault()
                ?? Globals.CurrencyInfoList.Binding.FirstOrDefault(x => x.Type == CurrencyType.Gold);
        }

        /// <summary>
        /// Checks run in this order: upgrades present, catalyst and gold configured, enough gold,
        /// enough catalyst. The first failure sets the message. A missing currency entry for the
        /// user counts as not enough gold.
        /// </summary>
        private bool CanRecycleHorseRune(ClientUserItem item, out string status)
        {
            int plus = GetHorseRunePlus(item);
            if (plus <= 0)
            {
                status = LR("This Horse Rune has no upgrades to reset.", "Ta Runa Konia nie ma ulepszeń do zresetowania.");
                return false;
            }

            long goldCost = GetHorseRuneResetGoldCost(plus);
            int catalystCount = GetHorseRuneResetCatalystCount(plus);
            ItemInfo catalyst = GetHorseRuneResetCatalyst();
            CurrencyInfo currencyInfo = Globals.CurrencyInfoList.Binding.FirstOrDefault(x => x.Type == CurrencyType.Gold);
            ClientUserCurrency currency = currencyInfo == null ? null : GameScene.Game.User.GetCurrency(currencyInfo);

            if (catalyst == null || currencyInfo == null)
            {
                status = LR("Horse Rune reset is not configured.", "Reset Runy Konia nie jest skonfigurowany.");
                return false;
            }

            if (currency == null || currency.Amount < goldCost)
            {
                status = string.Format(LR("Need {0:#,##0} Gold + {1}x Gem Essence.", "Potrzeba {0:#,##0} Gold + {1}x Gem Essence."), goldCost, catalystCount);
                return false;
            }

            if (GetInventoryCount(catalyst) < catalystCount)
            {
                status = string.Format(LR("Need {0}x Gem Essence in your bag + {1:#,##0} Gold.", "Potrzeba {0}x Gem Essence w torbie + {1:#,##0} Gold."), catalystCount, goldCost);
                return false;
            }

            status = string.Format(LR("Ready: reset +{0} to +0 for {1:#,##0} Gold + {2}x Gem Essence.", "Gotowe: reset +{0} do +0 za {1:#,##0} Gold + {2}x Gem Essence."), plus, goldCost, catalystCount);
            return true;
        }

        /// <summary>
        /// The recipe scroll for Crafting is the item with ItemEffect Recipe whose Shape equals the
        /// recipe's Index; there is none when Crafting is null.
        /// </summary>
        private ItemInfo GetCraftingRecipeItem()
        {
            if (Crafting == null)
                return null;

            return Globals.ItemInfoList.Binding.FirstOrDefault(x => x.ItemEffect == ItemEffect.Recipe && x.Shape == Crafting.Index);
        }

        private long GetRecipeRefundAmount()
        {
            return 0L; // Returning a crafting recipe scroll is not part of the current return rules.
        }

        // Reads the recycle percentage from the active CraftingRecipeInfo (ProfessionItems) or CraftingInfo.
        // A negative value means no refund, 0 means the default of 20%, anything else is capped at 20%.
        private int GetRecyclePercent()
        {
            // Profession recipes take priority. For example, a missing recipe or -1 gives 0, 0
            // gives 20, 15 gives 15, and 35 is capped at 20.
            int raw = ProfessionCrafting?.RecyclePercent ?? Crafting?.RecyclePercent ?? -1;
            if (raw < 0) return 0;
            if (raw == 0) return 20;
            return System.Math.Min(20, raw);
        }

        /// <summary>
        /// Items that are not crafting ingredients refund at the recipe percent. Crafting
        /// ingredients are further capped by rarity: Common 20, Superior 10, Elite 5, any other
        /// rarity 0. A 15% recipe therefore returns a Superior ingredient at 10%.
        /// </summary>
        private int GetIngredientRecyclePercent(ItemInfo ingredient)
        {
            int designPercent = GetRecyclePercent();
            if (designPercent <= 0 || ingredient == null) return 0;

            if (ingredient.ItemType != ItemType.CraftingIngredient)
                return designPercent;

            int ingredientRatePercent = ingredient.Rarity switch
            {
                Rarity.Common => 20,
                Rarity.Superior => 10,
                Rarity.Elite => 5,
                _ => 0
            };

            return System.Math.Min(designPercent, ingredientRatePercent);
        }

        private long GetIngredientRefundAmount(ItemInfo ingredient, long sourceAmount)
        {
            // Refund formula:
            //     refund = floor(sourceAmount * linkedCount * percent / (ResultAmount * 100))
            // ResultAmount comes from the active recipe. Returns 0 when there is no linked item,
            // the result amount or percent is 0, or the share is below 1.
            int resultAmount = ProfessionCrafting?.ResultAmount ?? Crafting?.ResultAmount ?? 0;
            if (ItemCell.Link == null || ItemCell.LinkedCount <= 0 || resultAmount <= 0) return 0L;

            int percent = GetIngredientRecyclePercent(ingredient);
            if (percent <= 0) return 0L;

            // Worked example: 10 per craft, 3 linked, 20% and a result amount of 5 give
            // floor(10×3×20 / 500) = floor(1.2) = 1. Decimal keeps the product from overflowing
            // and keeps the fraction until Floor.
            decimal share = System.Math.Floor((decimal)sourceAmount * ItemCell.LinkedCount * percent
                / ((decimal)resultAmount * 100));
            return share < 1M ? 0L : (long)share;
        }

        private long GetCurrencyRefundAmount(long sourceAmount)
        {
            return 0L; // Crafting material refund does not add returned resource currency.
        }

        private long GetExtraItemRefundAmount()
        {
            return 0L; // Item refund returns only craftable ingredients now.
        }

        /// <summary>
        /// Scroll and content geometry are reset before any branch, so every early return leaves an
        /// empty list at scroll position zero.
        /// </summary>
        private void RebuildRows()
        {
            ClearRows();
            ReturnsScroll.Value = 0;
            ReturnsScroll.VisibleSize = ReturnsViewport.Size.Height;
            ReturnsScroll.MaxValue = ReturnsViewport.Size.Height;
            ReturnsContent.Location = Point.Empty;
            ReturnsContent.Size = ReturnsViewport.Size;

            ClientUserItem item = ItemCell.Link?.Item;
            // Horse runes never get rows; both outcomes put the status text in the empty label,
            // and only the ready path also refreshes the scroll.
            if (IsHorseRune(item))
            {
                string status;
                if (CanRecycleHorseRune(item, out status))
                {
                    EmptyLabel.Visible = true;
                    EmptyLabel.Text = status;
                    UpdateScroll();
                    UpdateRowPositions();
                    return;
                }
                EmptyLabel.Visible = true;
                EmptyLabel.Text = status;
                return;
            }

            int y = 0;

            // When no recipe resolved, the empty label shows why, falling back to the put-item
            // prompt.
            if (Crafting == null && ProfessionCrafting == null)
            {
                EmptyLabel.Visible = true;
                EmptyLabel.Text = ResolveMessage ?? CEnvir.Language.NPCRecycleEmptyPutItem;
                return;
            }

            // Two source paths. ProfessionItems carries a discrete design (1/2/3) so ingredients are
            // resolved through GetDesignIngredients. Legacy CraftingInfo has no design — use the flat
            // ingredient list directly.
            if (ProfessionCrafting != null)
            {
                foreach (CraftingDesignIngredientInfo ingredient in CraftingRecipeDialog.GetDesignIngredients(ProfessionCrafting, ProfessionDesign))
                {
                    if (ingredient?.Item == null) continue;
                    long refund = GetIngredientRefundAmount(ingredient.Item, ingredient.Amount);
                    // Ingredients that would refund less than one unit are left out of the list
                    // entirely.
                    if (refund <= 0L) continue;
                    AddRow(ingredient.Item, refund, ref y);
                }
            }
            else
            {
                foreach (CraftingIngredientInfo ingredient in Crafting.Ingredients)
                {
                    if (ingredient?.Item == null) continue;
                    long refund = GetIngredientRefundAmount(ingredient.Item, ingredient.Amount);
                    if (refund <= 0L) continue;
                    AddRow(ingredient.Item, refund, ref y);
                }
            }

            // The label shows only when every ingredient rounded down to zero.
            EmptyLabel.Visible = ReturnRows.Count == 0;
            if (EmptyLabel.Visible)
                EmptyLabel.Text = CEnvir.Language.NPCRecycleZeroRefund;

            UpdateScroll();
            UpdateRowPositions();
        }

        private void AddRow(ItemInfo info, long amount, ref int y)
        {
            if (info == null) return;
            AddRow(info.ItemName, info, amount, ref y);
        }

        /// <summary>
        /// The name falls back from Abbreviation to Name to the localized gold text; the currency's
        /// DropItem supplies the icon.
        /// </summary>
        private void AddRow(CurrencyInfo currency, long amount, ref int y)
        {
            if (currency == null) return;
            string name = currency.Abbreviation ?? currency.Name ?? CEnvir.Language.NPCRecycleCurrencyGoldFallback;
            AddRow(name, currency.DropItem, amount, ref y);
        }

        /// <summary>
        /// Each row is placed at y, which then advances by RowHeight. Even and odd rows alternate
        /// shades based on the current row count.
        /// </summary>
        private void AddRow(string name, ItemInfo iconInfo, long amount, ref int y)
        {
            DXControl row = new DXControl
            {
                Parent = ReturnsContent,
                Location = new Point(0, y),
                Size = new Size(ReturnsContent.Size.Width, RowHeight),
                BackColour = ReturnRows.Count % 2 == 0 ? Color.FromArgb(35, 20, 10) : Color.FromArgb(25, 14, 8),
            };
            row.MouseWheel += ReturnsScroll_DoMouseWheel;

            int textX = 8;
            int textWidth = 214;

            // With an icon, the name starts at x 42 and narrows from 214 to 180 px, so the amount
            // column stays aligned.
            if (iconInfo != null)
            {
                // The icon is a throwaway one-cell grid holding a new item built from the info and
                // amount; its count label is hidden because the amount column already shows the
                // figure.
                DXItemGrid iconGrid = new DXItemGrid
                {
                    Parent = row,
                    GridSize = new Size(1, 1),
                    Location = new Point(6, 1),
                    ItemGrid = new ClientUserItem[] { new(iconInfo, amount) },
                    GridType = GridType.None,
                    Border = false,
                };
                iconGrid.Grid[0].ShowCountLabel = false;
                iconGrid.MouseWheel += ReturnsScroll_DoMouseWheel;
                iconGrid.Grid[0].MouseWheel += ReturnsScroll_DoMouseWheel;

                textX = 42;
                textWidth = 180;
            }

            DXLabel label = new DXLabel
            {
                Parent = row,
                Text = name,
                ForeColour = Color.Gainsboro,
                Outline = true,
                Location = new Point(textX, 5),
                Size = new Size(textWidth, 18),
                DrawFormat = TextFormatFlags.EndEllipsis,
                Hint = name,
            };
            label.MouseWheel += ReturnsScroll_DoMouseWheel;

            DXLabel amountLabel = new DXLabel
            {
                Parent = row,
                Text = amount.ToString("#,##0"),
                ForeColour = MirGold,
                Outline = true,
                Font = new Font("Tahoma", 8.25F, FontStyle.Bold),
                Location = new Point(row.Size.Width - 88, 5),
                Size = new Size(78, 18),
                DrawFormat = TextFormatFlags.HorizontalCenter,
            };
            amountLabel.MouseWheel += ReturnsScroll_DoMouseWheel;

            ReturnRows.Add(row);
            y += RowHeight;
        }

        /// <summary>
        /// Disposes every tracked row, skipping null or already disposed ones, then empties the
        /// list so the next AddRow starts over at colour index 0.
        /// </summary>
        private void ClearRows()
        {
            for (int i = ReturnRows.Count - 1; i >= 0; i--)
            {
                DXControl row = ReturnRows[i];
                if (row == null || row.IsDisposed) continue;
                row.Dispose();
            }

            ReturnRows.Clear();
        }

        /// <summary>
        /// Content height is at least the viewport height. With the 198 px viewport, 10 rows give
        /// 280 px, so the scroll range is 280 − 198 = 82. A current value above that range is
        /// pulled back to it.
        /// </summary>
        private void UpdateScroll()
        {
            int contentHeight = ReturnRows.Count * RowHeight;
            int viewHeight = ReturnsViewport.Size.Height;
            int maxHeight = System.Math.Max(viewHeight, contentHeight);

            ReturnsContent.Size = new Size(ReturnsViewport.Size.Width, maxHeight);
            ReturnsScroll.VisibleSize = viewHeight;
            ReturnsScroll.MaxValue = maxHeight;

            int max = System.Math.Max(0, ReturnsScroll.MaxValue - ReturnsScroll.VisibleSize);
            if (ReturnsScroll.Value > max)
                ReturnsScroll.Value = max;
        }

        private void UpdateRowPositions()
        {
            // A positive scroll value moves the content upward by that many pixels, and the
            // viewport clips whatever lies outside it.
            ReturnsContent.Location = new Point(0, -ReturnsScroll.Value);
        }
    }
}
