/*
 * Drives an NPC crafting window in which the player links a recipe item, and sometimes an extra
 * item, into single-slot grids and sees what the recipe needs. While the window is visible,
 * Process runs RefreshDisplay at most every 250 ms. RefreshDisplay resolves the linked recipe item
 * to a CraftingInfo, rebuilds the requirement rows only when that recipe changes, then refreshes
 * the have/need counts from the inventory and currencies and asks CanCraft for the button state
 * and status text. Crafting, RequirementControls, IngredientRows and CostRows form shared state:
 * BuildRequirements fills them and ClearRequirements empties them together. The craft button sends
 * an NPCCrafting packet built from the cell links, and hiding the window clears every link and
 * label.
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
using Library.Network.ClientPackets;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    /// <summary>
    /// Controls are laid out as one column inside ClientArea, and each control's Y is taken from
    /// the one above it, so changing one height moves everything beneath it.
    /// </summary>
    public sealed class NPCCraftingWindow : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        /// <summary>
        /// Height of the header strip above the requirements list; it is also subtracted from the
        /// list's height budget in the constructor.
        /// </summary>
        private const int ReqTitleH = 18;

        private static readonly Color MirGold = Color.FromArgb(198, 166, 99);
        private static readonly Color BorderGold = Color.FromArgb(99, 83, 50);
        private static readonly Color PanelBack = Color.FromArgb(70, 0, 0, 0);

        private const int TwoMmPx = 8;
        /// <summary>
        /// Vertical step between requirement rows: a row starting at y draws its name at y+2 and
        /// its count at y+2+NameH, so 42 leaves a few pixels below the two 18 px labels.
        /// </summary>
        private const int RowH = 42;
        private const int NameH = 18;
        private const int CountH = 18;

        public DXItemGrid RecipeCell;
        public DXItemGrid ExtraCell;

        /// <summary>
        /// One-element backing array for ResultCell; BuildRequirements and the hide handler replace
        /// element 0 and must call RefreshItem afterwards or the cell keeps showing the old item.
        /// </summary>
        private readonly ClientUserItem[] ResultArray = new ClientUserItem[1];
        /// <summary>
        /// Backing array for ExtraReqIcon, which shows the required extra item with the required
        /// amount; UpdateExtraRequirementLabel sets or clears it.
        /// </summary>
        private readonly ClientUserItem[] ExtraReqArray = new ClientUserItem[1];

        private DXItemGrid ResultCell;

        private DXLabel OperationLabel;
        private DXLabel RecipeSlotLabel;
        private DXLabel ResultSlotLabel;

        private DXLabel ExtraSlotLabel;
        private DXLabel ExtraHintLabel;
        private DXItemGrid ExtraReqIcon;

        private DXLabel DescLabel;

        private DXControl SlotsPanel;
        private DXLabel ArrowLabel;

        private DXControl RequirementsTitleBar;
        private DXLabel IngredientsHeader;
        private DXLabel CostsHeader;

        private DXControl RequirementsPanel;
        private DXControl RequirementsContent;
        private DXVScrollBar RequirementsScroll;
        private DXLabel RequirementsHint;

        private DXLabel StatusLabel;
        private DXButton CraftButton;

        /// <summary>
        /// Every control created by BuildRequirements is recorded here so ClearRequirements can
        /// dispose all of them before a rebuild.
        /// </summary>
        private readonly List<DXControl> RequirementControls = new List<DXControl>();
        /// <summary>
        /// Each row keeps its count label so UpdateRequirementCounts can rewrite the text and
        /// colour on every refresh without recreating controls.
        /// </summary>
        private readonly List<ItemReqRow> IngredientRows = new List<ItemReqRow>();
        private readonly List<CurrencyReqRow> CostRows = new List<CurrencyReqRow>();

        /// <summary>
        /// Earliest time Process may refresh again; showing the window sets it to MinValue so the
        /// first Process after showing refreshes at once.
        /// </summary>
        private DateTime NextRefresh;

        /// <summary>
        /// Recipe resolved from the item linked in RecipeCell, or null when the slot is empty,
        /// holds a non-recipe item, or the lookup finds no match. RefreshDisplay sets it, and the
        /// hide handler resets it to null.
        /// </summary>
        public CraftingInfo Crafting { get; private set; }

        public NPCCraftingWindow()
        {
            TitleLabel.Text = CEnvir.Language.NPCCraftingTitle;
            HasFooter = false;

            // Fixed 360x350 client area; the layout below depends on it.
            SetClientSize(new Size(360, 350));

            // pad is the margin inside ClientArea for top-level controls; innerPad is the margin
            // inside SlotsPanel.
            int pad = 10;
            int innerPad = 6;

            OperationLabel = new DXLabel
            {
                Parent = this,
                Text = "",
                Font = new Font(Config.FontName, CEnvir.FontSize(9F), FontStyle.Bold),
                ForeColour = MirGold,
                Outline = true,
                OutlineColour = Color.Black,
                AutoSize = false,
                Size = new Size(ClientArea.Width - pad * 2, NameH),
                Location = new Point(ClientArea.X + pad, ClientArea.Y + 2),
                DrawFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter
            };

            // Box holding the recipe, result and extra slots, placed 4 px below the operation
            // label.
            SlotsPanel = new DXControl
            {
                Parent = this,
                Border = true,
                BorderColour = BorderGold,
                BackColour = PanelBack,
                Size = new Size(ClientArea.Width - pad * 2, 122),
                Location = new Point(ClientArea.X + pad, OperationLabel.Location.Y + OperationLabel.Size.Height + 4)
            };

            // RecipeCell gets its position at the line that sets RecipeCell.Location, because that
            // position depends on the measured height of RecipeSlotLabel.
            RecipeCell = new DXItemGrid
            {
                GridSize = new Size(1, 1),
                Parent = SlotsPanel,
                GridType = GridType.NPCCrafting,
                Linked = true,
                AllowLink = true,
                Border = true,
                BorderColour = BorderGold
            };

            // Read-only cell that shows the recipe's result from ResultArray; it is not linked to
            // any inventory slot.
            ResultCell = new DXItemGrid
            {
                GridSize = new Size(1, 1),
                Parent = SlotsPanel,
                ReadOnly = true,
                GridType = GridType.None,
                ItemGrid = ResultArray,
                Border = true,
                BorderColour = BorderGold
            };

            RecipeSlotLabel = new DXLabel
            {
                Parent = SlotsPanel,
                Text = CEnvir.Language.NPCCraftingRecipeLabel,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                ForeColour = MirGold,
                Outline = true,
                OutlineColour = Color.Black,
                Location = new Point(innerPad, 2)
            };

            ResultSlotLabel = new DXLabel
            {
                Parent = SlotsPanel,
                Text = CEnvir.Language.NPCCraftingResultLabel,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                ForeColour = MirGold,
                Outline = true,
                OutlineColour = Color.Black
            };

            // Places the recipe cell 3 px below its caption.
            RecipeCell.Location = new Point(innerPad, RecipeSlotLabel.Location.Y + RecipeSlotLabel.Size.Height + 3);

            // The result caption is right-aligned by the cell's width so that the caption and the
            // result cell share one X.
            ResultSlotLabel.Location = new Point(SlotsPanel.Size.Width - innerPad - ResultCell.Size.Width, 2);
            ResultCell.Location = new Point(ResultSlotLabel.Location.X, RecipeCell.Location.Y);

            ArrowLabel = new DXLabel
            {
                Parent = SlotsPanel,
                Text = "→",
                Font = new Font(Config.FontName, CEnvir.FontSize(10F), FontStyle.Bold),
                ForeColour = MirGold,
                Outline = true,
                OutlineColour = Color.Black,
                AutoSize = true,
            };

            // Centres the arrow in the gap between the two cells and vertically on the recipe
            // cell. For example, if the recipe cell ends at x=42 and the result cell starts at
            // x=290, the gap is 248, mid is 166, and the arrow's left edge sits half its width
            // before that.
            int gapBoxes = ResultCell.Location.X - (RecipeCell.Location.X + RecipeCell.Size.Width);
            int mid = RecipeCell.Location.X + RecipeCell.Size.Width + (gapBoxes / 2);
            ArrowLabel.Location = new Point(mid - ArrowLabel.Size.Width / 2,
                                RecipeCell.Location.Y + RecipeCell.Size.Height / 2 - ArrowLabel.Size.Height / 2);

            ExtraSlotLabel = new DXLabel
            {
                Parent = SlotsPanel,
                Text = CEnvir.Language.NPCCraftingExtraLabel,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                ForeColour = MirGold,
                Outline = true,
                OutlineColour = Color.Black,
                Location = new Point(innerPad, RecipeCell.Location.Y + RecipeCell.Size.Height + 8)
            };

            // Second linked slot, with its own grid type, for the extra item that some recipes
            // need.
            ExtraCell = new DXItemGrid
            {
                GridSize = new Size(1, 1),
                Parent = SlotsPanel,
                GridType = GridType.NPCExtraItem,
                Linked = true,
                AllowLink = true,
                Border = true,
                BorderColour = BorderGold,
                Location = new Point(innerPad, ExtraSlotLabel.Location.Y + ExtraSlotLabel.Size.Height + 3)
            };

            // Shows which extra item the recipe needs; it stays hidden until a recipe with an
            // ExtraItem is selected.
            ExtraReqIcon = new DXItemGrid
            {
                Parent = SlotsPanel,
                GridSize = new Size(1, 1),
                ItemGrid = ExtraReqArray,
                ReadOnly = true,
                Border = true,
                BorderColour = BorderGold,
                Visible = false,
                Location = new Point(ExtraCell.Location.X + ExtraCell.Size.Width + 6, ExtraCell.Location.Y)
            };

            ExtraHintLabel = new DXLabel
            {
                Parent = SlotsPanel,
                Text = CEnvir.Language.NPCCraftingNone,
                ForeColour = Color.LightGray,
                Outline = true,
                OutlineColour = Color.Black,
                AutoSize = false,
                DrawFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak
            };
            // The hint sits to the right of the requirement icon, 2 px lower so the text lines up
            // with the cell.
            ExtraHintLabel.Location = new Point(ExtraReqIcon.Location.X + ExtraReqIcon.Size.Width + 6, ExtraCell.Location.Y + 2);
            // Width runs up to 6 px short of the result column. For example, a label at x=90 with
            // the result cell at x=290 gets a width of 194.
            ExtraHintLabel.Size = new Size(ResultCell.Location.X - ExtraHintLabel.Location.X - 6, ExtraCell.Size.Height);

            DescLabel = new DXLabel
            {
                Parent = this,
                Text = CEnvir.Language.NPCCraftingPutRecipeIntoSlot,
                ForeColour = Color.Gainsboro,
                Outline = true,
                OutlineColour = Color.Black,
                AutoSize = false,
                Size = new Size(ClientArea.Width - pad * 2, NameH),
                DrawFormat = TextFormatFlags.EndEllipsis,
                Location = new Point(ClientArea.X + pad, SlotsPanel.Location.Y + SlotsPanel.Size.Height + 6)
            };

            // SlotsPanel is 122 high, so maxReqH = max(70, 114) = 114 and reqPanelH = max(52, 114
            // - 18) = 96. The two Math.Max floors only apply if the slots panel shrinks.
            int maxReqH = Math.Max(70, SlotsPanel.Size.Height - 8);
            int reqPanelH = Math.Max(52, maxReqH - ReqTitleH);
            // The header bar and the list below it start 6 px under the description line.
            int titleBarY = DescLabel.Location.Y + DescLabel.Size.Height + 6;

            RequirementsTitleBar = new DXControl
            {
                Parent = this,
                Border = true,
                BorderColour = BorderGold,
                BackColour = PanelBack,
                Location = new Point(ClientArea.X + pad, titleBarY),
                Size = new Size(ClientArea.Width - pad * 2, ReqTitleH)
            };

            IngredientsHeader = new DXLabel
            {
                Parent = RequirementsTitleBar,
                Text = CEnvir.Language.NPCCraftingIngredientsHeader,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                ForeColour = MirGold,
                Outline = true,
                OutlineColour = Color.Black,
                Location = new Point(6, 0)
            };

            // This X equals rightX in BuildRequirements, because the header bar is as wide as the
            // panel and contentWidth is that width minus 16, so the header lines up with the cost
            // column.
            CostsHeader = new DXLabel
            {
                Parent = RequirementsTitleBar,
                Text = CEnvir.Language.NPCCraftingCostsHeader,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                ForeColour = MirGold,
                Outline = true,
                OutlineColour = Color.Black,
                Location = new Point((RequirementsTitleBar.Size.Width - 16) / 2 + 6, 0)
            };

            // The list panel starts directly under the header bar, which is ReqTitleH high.
            RequirementsPanel = new DXControl
            {
                Parent = this,
                Border = true,
                BorderColour = BorderGold,
                BackColour = PanelBack,
                Location = new Point(ClientArea.X + pad, titleBarY + ReqTitleH),
                Size = new Size(ClientArea.Width - pad * 2, reqPanelH)
            };

            // A 14 px bar on the panel's right edge. With the 96 px panel, VisibleSize is 94.
            // MaxValue starts at 0 so that nothing scrolls before a recipe is shown.
            RequirementsScroll = new DXVScrollBar
            {
                Parent = RequirementsPanel,
                Size = new Size(14, RequirementsPanel.Size.Height - 2),
                Location = new Point(RequirementsPanel.Size.Width - 14, 1),
                VisibleSize = RequirementsPanel.Size.Height - 2,
                MaxValue = 0
            };

            // Inner surface that holds the requirement rows. It can grow taller than the panel and
            // is scrolled by moving its Y; its width is panel width - 16, which leaves room for
            // the scroll bar.
            RequirementsContent = new DXControl
            {
                Parent = RequirementsPanel,
                Location = new Point(1, 1),
                Size = new Size(RequirementsPanel.Size.Width - 16, RequirementsPanel.Size.Height - 2)
            };

            // Placeholder text covering the same area as the content; it is shown whenever no
            // recipe with a result is selected.
            RequirementsHint = new DXLabel
            {
                Parent = RequirementsPanel,
                Text = CEnvir.Language.NPCCraftingSelectRecipeViewRequirements,
                ForeColour = Color.LightGray,
                Outline = true,
                OutlineColour = Color.Black,
                AutoSize = false,
                Location = new Point(1, 1),
                Size = new Size(RequirementsPanel.Size.Width - 16, RequirementsPanel.Size.Height - 2),
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                Visible = true
            };

            RequirementsScroll.ValueChanged += (o, e) =>
            {
                // Scrolls by shifting the content up by Value. For example, Value 30 places the
                // content at y = -29, clipped by the panel.
                RequirementsContent.Location = new Point(1, 1 - RequirementsScroll.Value);
            };

            // Forwards the mouse wheel from the panel and headers to the scroll bar; rows created
            // later are hooked by HookWheel, so the wheel works over any part of the list.
            RequirementsPanel.MouseWheel += RequirementsScroll.DoMouseWheel;
            RequirementsContent.MouseWheel += RequirementsScroll.DoMouseWheel;
            RequirementsHint.MouseWheel += RequirementsScroll.DoMouseWheel;
            RequirementsTitleBar.MouseWheel += RequirementsScroll.DoMouseWheel;
            IngredientsHeader.MouseWheel += RequirementsScroll.DoMouseWheel;
            CostsHeader.MouseWheel += RequirementsScroll.DoMouseWheel;

            StatusLabel = new DXLabel
            {
                Parent = this,
                Text = "",
                ForeColour = Color.LightGray,
                Outline = true,
                OutlineColour = Color.Black,
                AutoSize = false,
                Size = new Size(ClientArea.Width - pad * 2, NameH),
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                Location = new Point(ClientArea.X + pad, RequirementsPanel.Location.Y + RequirementsPanel.Size.Height + 4)
            };

            CraftButton = new DXButton
            {
                Parent = this,
                Size = new Size(ClientArea.Width - pad * 2, SmallButtonHeight),
                ButtonType = ButtonType.SmallButton,
                Label = { Text = CEnvir.Language.NPCCraftingCraftButton },
                Enabled = false,
                Location = new Point(ClientArea.X + pad, StatusLabel.Location.Y + StatusLabel.Size.Height + 4)
            };

            // Builds the craft request from the current cell links. The links are read before they
            // are cleared, because the packet needs the source grid type, slot and linked count.
            CraftButton.MouseClick += (o, e) =>
            {
                if (GameScene.Game.Observer) return;

                string reason;
                // Checks again at click time, because the button state can be up to 250 ms old.
                if (!CanCraft(out reason)) return;

                if (RecipeCell.Grid[0].Link == null) return;

                NPCCrafting packet = new NPCCrafting
                {
                    Recipe = new CellLinkInfo
                    {
                        Count = RecipeCell.Grid[0].LinkedCount,
                        GridType = RecipeCell.Grid[0].Link.GridType,
                        Slot = RecipeCell.Grid[0].Link.Slot
                    }
                };

                // Locks the source inventory slot and drops the link. On the next refresh no
                // recipe is linked, so Crafting becomes null and the window resets to its empty
                // state.
                RecipeCell.Grid[0].Link.Locked = true;
                RecipeCell.Grid[0].Link = null;

                // The extra item is sent only when the recipe needs one and a link exists;
                // CanCraft has already checked that the linked item and its count match.
                if (Crafting != null && Crafting.ExtraItem != null && ExtraCell.Grid[0].Link != null)
                {
                    packet.Extra = new CellLinkInfo
                    {
                        Count = ExtraCell.Grid[0].LinkedCount,
                        GridType = ExtraCell.Grid[0].Link.GridType,
                        Slot = ExtraCell.Grid[0].Link.Slot
                    };

                    ExtraCell.Grid[0].Link.Locked = true;
                    ExtraCell.Grid[0].Link = null;
                }

                CEnvir.Enqueue(packet);
                // The button stays disabled until a refresh finds a recipe linked again.
                CraftButton.Enabled = false;
            };
        }

        /// <summary>
        /// Hiding the window returns every slot, label, icon and scroll position to its starting
        /// state; showing it forces an immediate refresh.
        /// </summary>
        public override void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            base.OnIsVisibleChanged(oValue, nValue);

            if (!IsVisible)
            {
                // Releases the items linked into both slots.
                RecipeCell?.ClearLinks();
                ExtraCell?.ClearLinks();

                Crafting = null;

                ClearRequirements();

                // Clears the result preview; RefreshItem makes the cell show the change.
                ResultArray[0] = null;
                ResultCell.Grid[0].RefreshItem();

                StatusLabel.Text = "";
                DescLabel.Text = CEnvir.Language.NPCCraftingPutRecipeIntoSlot;
                ExtraHintLabel.Text = CEnvir.Language.NPCCraftingNone;
                ExtraHintLabel.ForeColour = Color.LightGray;
                ExtraReqArray[0] = null;
                ExtraReqIcon.Visible = false;
                ExtraReqIcon.Grid[0].RefreshItem();

                // Scroll state and content position are reset directly here, because
                // ClearRequirements only disposes controls.
                RequirementsScroll.Value = 0;
                RequirementsScroll.MaxValue = 0;
                RequirementsContent.Location = new Point(1, 1);
                RequirementsHint.Visible = true;

                OperationLabel.Text = "";
                OperationLabel.ForeColour = MirGold;

                // Passing null restores the normal crafting title, captions and button text in
                // place of the season-upgrade ones.
                ApplyModeLabels(null);
            }
            else
            {
                NextRefresh = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Runs every frame but refreshes at most every 250 ms, and only while the window is
        /// visible.
        /// </summary>
        public override void Process()
        {
            base.Process();

            if (!IsVisible) return;
            if (CEnvir.Now < NextRefresh) return;
            NextRefresh = CEnvir.Now.AddMilliseconds(250);

            RefreshDisplay();
        }

        /// <summary>
        /// Re-applies the text that depends on the language: the operation label, the description
        /// and the status from RefreshDisplay.
        /// </summary>
        public void RefreshLanguage()
        {
            UpdateOperationLabelAndDesc();
            RefreshDisplay();
        }

        /// <summary>
        /// Does one refresh pass: resolve the recipe, rebuild if it changed, validate the extra
        /// slot, update counts, then set the button and status from CanCraft. BuildRequirements and
        /// UpdateRequirementCounts both depend on Crafting being set first.
        /// </summary>
        private void RefreshDisplay()
        {
            CraftingInfo newCrafting = null;

            ClientUserItem recItem = RecipeCell.Grid[0].Link?.Item;
            if (recItem != null)
            {
                // Any linked item whose effect is not NPCRecipe is unlinked from the recipe slot,
                // so the slot only keeps recipe items.
                if (recItem.Info.ItemEffect != ItemEffect.NPCRecipe)
                {
                    RecipeCell.Grid[0].Link = null;
                }
                else
                {
                    // A recipe item's Shape holds the Index of its CraftingInfo. If no entry
                    // matches, newCrafting stays null and the window behaves as if the slot were
                    // empty.
                    int craftingIndex = recItem.Info.Shape;
                    newCrafting = Globals.CraftingInfoList.Binding.FirstOrDefault(x => x.Index == craftingIndex);
                }
            }

            // Compared by reference, so rows are rebuilt only when a different recipe is resolved,
            // not on every 250 ms tick.
            if (!ReferenceEquals(newCrafting, Crafting))
            {
                Crafting = newCrafting;
                ApplyModeLabels(Crafting);
                BuildRequirements();
            }

            // The extra slot is cleared when the recipe needs no extra item, or when the linked
            // item's Index differs from the required ExtraItem.
            if (Crafting == null || Crafting.ExtraItem == null)
            {
                if (ExtraCell.Grid[0].Link != null)
                    ExtraCell.Grid[0].Link = null;
            }
            else
            {
                ClientUserItem extraInSlot = ExtraCell.Grid[0].Link?.Item;
                if (extraInSlot != null && (extraInSlot.Info == null || extraInSlot.Info.Index != Crafting.ExtraItem.Index))
                    ExtraCell.Grid[0].Link = null;
            }

            // With a recipe, the counts and the extra hint are refreshed; without one, only the
            // extra hint is reset to "none".
            if (Crafting != null)
                UpdateRequirementCounts();
            else
                UpdateExtraRequirementLabel();

            string reason;
            // CanCraft supplies both the enabled state and the status string, so the two always
            // come from the same checks.
            CraftButton.Enabled = CanCraft(out reason);

            // Ready is shown green and blocking problems red. Other statuses, such as observer
            // mode or no recipe selected, stay light gray. Statuses are matched by comparing
            // strings with the current language texts.
            if (reason == CEnvir.Language.NPCCraftingStatusReady)
                StatusLabel.ForeColour = Color.FromArgb(140, 220, 140);
            else if (IsCraftBlockingStatus(reason))
                StatusLabel.ForeColour = Color.FromArgb(220, 120, 120);
            else
                StatusLabel.ForeColour = Color.LightGray;

            StatusLabel.Text = reason;
            UpdateOperationLabelAndDesc();
        }

        /// <summary>
        /// Recreates the requirement list for the current recipe. Ingredients go in the left column
        /// and currency costs in the right, each column advancing its own Y by RowH. The content
        /// height and scroll range are then set from the taller column.
        /// </summary>
        private void BuildRequirements()
        {
            ClearRequirements();

            ResultArray[0] = null;
            ResultCell.Grid[0].RefreshItem();

            RequirementsScroll.Value = 0;
            RequirementsContent.Location = new Point(1, 1);

            // With no recipe, or a recipe without a result item, the list stays empty, the hint is
            // shown and scrolling is disabled.
            if (Crafting == null || Crafting.ResultItem == null)
            {
                DescLabel.Text = CEnvir.Language.NPCCraftingPutRecipeIntoSlot;
                RequirementsHint.Visible = true;
                RequirementsScroll.MaxValue = 0;
                RequirementsScroll.VisibleSize = RequirementsPanel.Size.Height - 2;
                UpdateExtraRequirementLabel();
                UpdateOperationLabelAndDesc();
                return;
            }

            RequirementsHint.Visible = false;

            // The preview shows the result item with the recipe's ResultAmount.
            ResultArray[0] = new ClientUserItem(Crafting.ResultItem, Crafting.ResultAmount);
            ResultCell.Grid[0].RefreshItem();

            UpdateExtraRequirementLabel();

            // With a 340 px panel, contentWidth is 324 and rightX is 168; the right column starts
            // just past the midpoint.
            int contentWidth = RequirementsPanel.Size.Width - 16;

            int leftX = 6;
            int rightX = (contentWidth / 2) + 6;

            int leftY = 2;
            int rightY = 2;

            foreach (CraftingIngredientInfo ingredient in Crafting.Ingredients)
            {
                // Null entries are skipped in the layout, but CanCraft reports them as an invalid
                // recipe.
                if (ingredient == null || ingredient.Item == null) continue;

                long inv = GetInventoryCount(ingredient.Item);
                // The displayed count is capped at the requirement, so 7 held of 3 needed shows as
                // 3/3. The colour uses the uncapped value.
                long cappedInv = Math.Min(inv, ingredient.Amount);

                // Each icon gets its own one-element array holding the ingredient with its
                // required amount, so the icon shows that amount.
                ClientUserItem[] arr = new ClientUserItem[1];
                arr[0] = new ClientUserItem(ingredient.Item, ingredient.Amount);

                DXItemGrid icon = new DXItemGrid
                {
                    Parent = RequirementsContent,
                    GridSize = new Size(1, 1),
                    ItemGrid = arr,
                    ReadOnly = true,
                    Border = true,
                    BorderColour = BorderGold,
                    Location = new Point(leftX, leftY)
                };
                HookWheel(icon);
                RequirementControls.Add(icon);

                int nameX = icon.Location.X + icon.Size.Width + 6;
                // The name width fills half the content width, minus the icon and 18 px of
                // spacing.
                int nameW = (contentWidth / 2) - 18 - icon.Size.Width;

                DXLabel nameLabel = new DXLabel
                {
                    Parent = RequirementsContent,
                    Text = ingredient.Item.ItemName,
                    ForeColour = Color.White,
                    Outline = true,
                    OutlineColour = Color.Black,
                    AutoSize = false,
                    Size = new Size(nameW, NameH),
                    Location = new Point(nameX, leftY + 2),
                    DrawFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak
                };
                HookWheel(nameLabel);
                RequirementControls.Add(nameLabel);

                DXLabel countLabel = new DXLabel
                {
                    Parent = RequirementsContent,
                    Text = $"{cappedInv}/{ingredient.Amount}",
                    ForeColour = (inv >= ingredient.Amount) ? Color.Green : Color.Red,
                    Outline = true,
                    OutlineColour = Color.Black,
                    AutoSize = false,
                    Size = new Size(nameW, CountH),
                    Location = new Point(nameX, leftY + 2 + NameH),
                    DrawFormat = TextFormatFlags.VerticalCenter
                };
                HookWheel(countLabel);
                RequirementControls.Add(countLabel);

                // The row is stored so that later refreshes update this count label in place.
                IngredientRows.Add(new ItemReqRow
                {
                    Item = ingredient.Item,
                    Amount = ingredient.Amount,
                    CountLabel = countLabel
                });

                leftY += RowH;
            }

            foreach (CraftingCurrencyCostInfo cost in Crafting.Costs)
            {
                if (cost == null || cost.Currency == null) continue;

                long have = GetCurrencyAmount(cost.Currency);
                long cappedInv = Math.Min(have, cost.Amount);

                // A currency that has a DropItem gets an icon of that item with count 1; otherwise
                // only the name and count are drawn, starting at rightX and using the freed width.
                if (cost.Currency.DropItem != null)
                {
                    ClientUserItem[] arr = new ClientUserItem[1];
                    arr[0] = new ClientUserItem(cost.Currency.DropItem, 1);

                    DXItemGrid icon = new DXItemGrid
                    {
                        Parent = RequirementsContent,
                        GridSize = new Size(1, 1),
                        ItemGrid = arr,
                        ReadOnly = true,
                        Border = true,
                        BorderColour = BorderGold,
                        Location = new Point(rightX, rightY)
                    };
                    HookWheel(icon);
                    RequirementControls.Add(icon);

                    int nameX = icon.Location.X + icon.Size.Width + 6;
                    int nameW = contentWidth - rightX - 10 - icon.Size.Width;

                    DXLabel nameLabel = new DXLabel
                    {
                        Parent = RequirementsContent,
                        Text = cost.Currency.Name,
                        ForeColour = Color.White,
                        Outline = true,
                        OutlineColour = Color.Black,
                        AutoSize = false,
                        Size = new Size(nameW, NameH),
                        Location = new Point(nameX, rightY + 2),
                        DrawFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak
                    };
                    HookWheel(nameLabel);
                    RequirementControls.Add(nameLabel);

                    DXLabel countLabel = new DXLabel
                    {
                        Parent = RequirementsContent,
                        Text = $"{cappedInv}/{cost.Amount}",
                        ForeColour = (have >= cost.Amount) ? Color.Green : Color.Red,
                        Outline = true,
                        OutlineColour = Color.Black,
                        AutoSize = false,
                        Size = new Size(nameW, CountH),
                        Location = new Point(nameX, rightY + 2 + NameH),
                        DrawFormat = TextFormatFlags.VerticalCenter
                    };
                    HookWheel(countLabel);
                    RequirementControls.Add(countLabel);

                    CostRows.Add(new CurrencyReqRow
                    {
                        Currency = cost.Currency,
                        Amount = cost.Amount,
                        CountLabel = countLabel
                    });
                }
                else
                {
                    // With no icon, the text starts at the column edge and gains the icon's width.
                    int nameX = rightX;
                    int nameW = contentWidth - rightX - 10;

                    DXLabel nameLabel = new DXLabel
                    {
                        Parent = RequirementsContent,
                        Text = cost.Currency.Name,
                        ForeColour = Color.White,
                        Outline = true,
                        OutlineColour = Color.Black,
                        AutoSize = false,
                        Size = new Size(nameW, NameH),
                        Location = new Point(nameX, rightY + 2),
                        DrawFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak
                    };
                    HookWheel(nameLabel);
                    RequirementControls.Add(nameLabel);

                    DXLabel countLabel = new DXLabel
                    {
                        Parent = RequirementsContent,
                        Text = $"{cappedInv}/{cost.Amount}",
                        ForeColour = (have >= cost.Amount) ? Color.Green : Color.Red,
                        Outline = true,
                        OutlineColour = Color.Black,
                        AutoSize = false,
                        Size = new Size(nameW, CountH),
                        Location = new Point(nameX, rightY + 2 + NameH),
                        DrawFormat = TextFormatFlags.VerticalCenter
                    };
                    HookWheel(countLabel);
                    RequirementControls.Add(countLabel);

                    CostRows.Add(new CurrencyReqRow
                    {
                        Currency = cost.Currency,
                        Amount = cost.Amount,
                        CountLabel = countLabel
                    });
                }

                rightY += RowH;
            }

            // Content height is the taller column plus 6 px. For example, 3 ingredients and 1 cost
            // give leftY = 2 + 3*42 = 128 and rightY = 44, so totalH = 134.
            int totalH = Math.Max(leftY, rightY) + 6;
            int viewH = RequirementsPanel.Size.Height - 2;

            RequirementsContent.Size = new Size(contentWidth, totalH);

            RequirementsScroll.VisibleSize = viewH;
            // With totalH 134 and VisibleSize 94, the scroll range is 40 px; when everything fits,
            // maxScroll is 0.
            RequirementsScroll.MaxValue = totalH;

            // Keeps Value within 0..MaxValue-VisibleSize before the content is positioned from it.
            int maxScroll = Math.Max(0, RequirementsScroll.MaxValue - RequirementsScroll.VisibleSize);
            if (RequirementsScroll.Value > maxScroll)
                RequirementsScroll.Value = maxScroll;

            RequirementsContent.Location = new Point(1, 1 - RequirementsScroll.Value);

            UpdateRequirementCounts();
            UpdateOperationLabelAndDesc();
        }

        /// <summary>
        /// Lists the statuses that are shown in red. Observer mode and "select a recipe" are not
        /// listed, so they stay gray.
        /// </summary>
        private bool IsCraftBlockingStatus(string status)
        {
            return status == CEnvir.Language.NPCCraftingStatusMissingExtraItem
                || status == CEnvir.Language.NPCCraftingStatusWrongExtraItem
                || status == CEnvir.Language.NPCCraftingStatusMissingIngredients
                || status == CEnvir.Language.NPCCraftingStatusNotEnoughCurrency
                || status == CEnvir.Language.NPCCraftingStatusInvalidRecipe
                || status == CEnvir.Language.NPCSeasonUpgradeStatusInactive;
        }

        /// <summary>
        /// Switches the title, slot captions and button between season-upgrade wording and normal
        /// crafting wording. A null recipe counts as normal crafting, and the result caption is the
        /// same in both modes.
        /// </summary>
        private void ApplyModeLabels(CraftingInfo crafting)
        {
            bool seasonUpgrade = crafting?.SeasonUpgrade ?? false;

            TitleLabel.Text = seasonUpgrade ? CEnvir.Language.NPCSeasonUpgradeTitle : CEnvir.Language.NPCCraftingTitle;
            RecipeSlotLabel.Text = seasonUpgrade ? CEnvir.Language.NPCSeasonUpgradeBlueprintLabel : CEnvir.Language.NPCCraftingRecipeLabel;
            ExtraSlotLabel.Text = seasonUpgrade ? CEnvir.Language.NPCSeasonUpgradeBaseItemLabel : CEnvir.Language.NPCCraftingExtraLabel;
            ResultSlotLabel.Text = CEnvir.Language.NPCCraftingResultLabel;
            CraftButton.Label.Text = seasonUpgrade ? CEnvir.Language.NPCSeasonUpgradeButton : CEnvir.Language.NPCCraftingCraftButton;
        }

        /// <summary>
        /// A season upgrade counts as active only when its season exists, is enabled, has a
        /// positive Serial, has started, and has not ended. An EndDate of DateTime.MinValue is
        /// treated as "no end".
        /// </summary>
        private static bool IsSeasonUpgradeActive(CraftingInfo crafting)
        {
            if (crafting == null || !crafting.SeasonUpgrade) return false;

            SeasonInfo season = crafting.Season;
            if (season == null || !season.Enabled || season.Serial <= 0) return false;

            DateTime now = CEnvir.Now;
            if (season.StartDate > now) return false;
            if (season.EndDate != DateTime.MinValue && now >= season.EndDate) return false;

            return true;
        }

        /// <summary>
        /// Recomputes every stored row against the current inventory and currencies, so the counts
        /// follow items being picked up or spent while the window is open.
        /// </summary>
        private void UpdateRequirementCounts()
        {
            foreach (ItemReqRow r in IngredientRows)
            {
                if (r == null || r.Item == null || r.CountLabel == null) continue;

                long have = GetInventoryCount(r.Item);
                long cappedInv = Math.Min(have, r.Amount);

                r.CountLabel.Text = $"{cappedInv}/{r.Amount}";
                r.CountLabel.ForeColour = (have >= r.Amount) ? Color.Green : Color.Red;
            }

            foreach (CurrencyReqRow r in CostRows)
            {
                if (r == null || r.Currency == null || r.CountLabel == null) continue;

                long have = GetCurrencyAmount(r.Currency);
                long cappedInv = Math.Min(have, r.Amount);

                r.CountLabel.Text = $"{cappedInv}/{r.Amount}";
                r.CountLabel.ForeColour = (have >= r.Amount) ? Color.Green : Color.Red;
            }

            // The extra-item hint is refreshed together with the other counts.
            UpdateExtraRequirementLabel();
        }

        /// <summary>
        /// The hint counts the required extra item across the whole inventory, not only the stack
        /// linked in ExtraCell; CanCraft is the check that looks at the linked stack.
        /// </summary>
        private void UpdateExtraRequirementLabel()
        {
            // With no extra requirement, shows "none" in gray and hides the icon.
            if (Crafting?.ExtraItem == null)
            {
                ExtraHintLabel.Text = CEnvir.Language.NPCCraftingNone;
                ExtraHintLabel.ForeColour = Color.LightGray;
                ExtraReqArray[0] = null;
                ExtraReqIcon.Visible = false;
                ExtraReqIcon.Grid[0].RefreshItem();
                return;
            }

            long need = Crafting.ExtraAmount;
            long have = GetInventoryCount(Crafting.ExtraItem);
            long cappedInv = Math.Min(have, need);

            // The count is capped the same way as the rows. For example, holding 1 of 2 needed
            // shows "name  1/2" in red.
            ExtraHintLabel.Text = $"{Crafting.ExtraItem.ItemName}  {cappedInv}/{need}";
            ExtraHintLabel.ForeColour = (have >= need) ? Color.Green : Color.Red;

            ExtraReqArray[0] = new ClientUserItem(Crafting.ExtraItem, need);
            ExtraReqIcon.Visible = true;
            ExtraReqIcon.Grid[0].RefreshItem();
        }

        private void HookWheel(DXControl c)
        {
            // Gives dynamically created rows the same wheel scrolling as the static list controls.
            c.MouseWheel += RequirementsScroll.DoMouseWheel;
        }

        private void ClearRequirements()
        {
            // Disposes from the end of the list, skipping null entries and controls that are
            // already disposed. The three lists are then cleared together, so no row keeps a label
            // that has been disposed.
            for (int i = RequirementControls.Count - 1; i >= 0; i--)
            {
                DXControl c = RequirementControls[i];
                if (c == null) continue;
                if (c.IsDisposed) continue;
                c.Dispose();
            }

            RequirementControls.Clear();
            IngredientRows.Clear();
            CostRows.Clear();
        }

        /// <summary>
        /// Adds up Count over every inventory stack whose item Index matches. For example, stacks
        /// of 20 and 15 give 35. A null info or a null inventory gives 0.
        /// </summary>
        private long GetInventoryCount(ItemInfo info)
        {
            if (info == null) return 0;

            long count = 0;

            ClientUserItem[] inv = GameScene.Game.Inventory;
            if (inv == null) return 0;

            int idx = info.Index;
            for (int i = 0; i < inv.Length; i++)
            {
                ClientUserItem item = inv[i];
                if (item?.Info == null) continue;
                if (item.Info.Index != idx) continue;
                count += item.Count;
            }

            return count;
        }

        /// <summary>
        /// Looks the currency up with GetCurrency first; if that returns null, it falls back to
        /// matching on Info.Index in the user's currency list. It returns 0 when there is no user
        /// or no match.
        /// </summary>
        private long GetCurrencyAmount(CurrencyInfo info)
        {
            if (info == null) return 0;

            UserObject user = GameScene.Game.User;
            if (user == null) return 0;

            ClientUserCurrency cur = user.GetCurrency(info);
            if (cur == null)
                cur = user.Currencies.FirstOrDefault(x => x?.Info != null && x.Info.Index == info.Index);

            return cur?.Amount ?? 0;
        }

        /// <summary>
        /// Runs the checks in a fixed order, and the first failure sets the status and returns
        /// false: observer, no recipe or result, empty recipe slot, inactive season, extra item,
        /// ingredients, currencies. Empty ingredient and cost lists pass.
        /// </summary>
        private bool CanCraft(out string status)
        {
            status = "";

            if (GameScene.Game.Observer)
            {
                status = CEnvir.Language.NPCCraftingStatusObserver;
                return false;
            }

            if (Crafting == null || Crafting.ResultItem == null)
            {
                status = CEnvir.Language.NPCCraftingStatusSelectRecipe;
                return false;
            }

            // A resolved recipe is not enough; the recipe slot must still hold a linked item at
            // this moment.
            if (RecipeCell.Grid[0].Link?.Item == null)
            {
                status = CEnvir.Language.NPCCraftingStatusSelectRecipe;
                return false;
            }

            if (Crafting.SeasonUpgrade && !IsSeasonUpgradeActive(Crafting))
            {
                status = CEnvir.Language.NPCSeasonUpgradeStatusInactive;
                return false;
            }

            if (Crafting.ExtraItem != null)
            {
                ClientUserItem extra = ExtraCell.Grid[0].Link?.Item;
                if (extra == null)
                {
                    status = CEnvir.Language.NPCCraftingStatusMissingExtraItem;
                    return false;
                }

                // Unlike the hint label, this checks only the linked stack: the stack must be the
                // required item and must hold at least ExtraAmount on its own.
                if (extra.Info == null || extra.Info.Index != Crafting.ExtraItem.Index || extra.Count < Crafting.ExtraAmount)
                {
                    status = CEnvir.Language.NPCCraftingStatusWrongExtraItem;
                    return false;
                }
            }

            // Ingredients are counted across the whole inventory, and a null entry makes the
            // recipe invalid.
            foreach (CraftingIngredientInfo ingredient in Crafting.Ingredients)
            {
                if (ingredient?.Item == null)
                {
                    status = CEnvir.Language.NPCCraftingStatusInvalidRecipe;
                    return false;
                }

                if (GetInventoryCount(ingredient.Item) < ingredient.Amount)
                {
                    status = CEnvir.Language.NPCCraftingStatusMissingIngredients;
                    return false;
                }
            }

            foreach (CraftingCurrencyCostInfo cost in Crafting.Costs)
            {
                if (cost?.Currency == null)
                {
                    status = CEnvir.Language.NPCCraftingStatusInvalidRecipe;
                    return false;
                }

                if (GetCurrencyAmount(cost.Currency) < cost.Amount)
                {
                    status = CEnvir.Language.NPCCraftingStatusNotEnoughCurrency;
                    return false;
                }
            }

            status = CEnvir.Language.NPCCraftingStatusReady;
            return true;
        }

        /// <summary>
        /// Shows the recipe item's name, coloured by rarity, and the recipe description. If no
        /// valid recipe is linked, the name is blanked and the "put recipe" prompt is shown.
        /// </summary>
        private void UpdateOperationLabelAndDesc()
        {
            ClientUserItem recipeItem = RecipeCell?.Grid?[0]?.Link?.Item;

            if (Crafting == null || recipeItem?.Info == null || recipeItem.Info.ItemEffect != ItemEffect.NPCRecipe)
            {
                OperationLabel.Text = "";
                OperationLabel.ForeColour = MirGold;
                DescLabel.Text = CEnvir.Language.NPCCraftingPutRecipeIntoSlot;
                return;
            }

            // Falls back to a generic "unknown" text when the item has no name.
            OperationLabel.Text = recipeItem.Info.ItemName ?? CEnvir.Language.NPCCraftingUnknown;

            Color? rarityColour = GetRarityColour(recipeItem);
            // Uses MirGold when no rarity colour can be found.
            OperationLabel.ForeColour = rarityColour ?? MirGold;

            string craftName = GetCraftDisplayName();
            string desc = Crafting.GetDescription(Config.Language);

            // The description is hidden when it is empty or matches the craft's display name,
            // compared trimmed and ignoring case. It is set to a single space rather than an empty
            // string.
            if (string.IsNullOrEmpty(desc) || string.Equals(desc.Trim(), craftName.Trim(), StringComparison.OrdinalIgnoreCase))
                DescLabel.Text = " ";
            else
                DescLabel.Text = desc;
        }

        /// <summary>
        /// Picks a display name by trying public string properties named Name, CraftName, Title and
        /// DisplayName in that order. If none gives a value, it uses the description if it is 32
        /// characters or fewer, and otherwise the fallback text followed by the recipe Index.
        /// </summary>
        private string GetCraftDisplayName()
        {
            if (Crafting == null) return CEnvir.Language.NPCCraftingFallbackName;

            string name =
                TryGetStringProp(Crafting, "Name") ??
                TryGetStringProp(Crafting, "CraftName") ??
                TryGetStringProp(Crafting, "Title") ??
                TryGetStringProp(Crafting, "DisplayName");

            if (!string.IsNullOrEmpty(name))
                return name;

            string desc = Crafting.GetDescription(Config.Language);
            if (!string.IsNullOrEmpty(desc) && desc.Length <= 32)
                return desc;

            return $"{CEnvir.Language.NPCCraftingFallbackName} {Crafting.Index}";
        }

        /// <summary>
        /// Returns the named public instance property as a string. It returns null when the object
        /// is null, the property does not exist, its value is null, or reading it throws.
        /// </summary>
        private string TryGetStringProp(object obj, string prop)
        {
            try
            {
                if (obj == null) return null;
                var p = obj.GetType().GetProperty(prop, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                return p?.GetValue(obj)?.ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Looks for a Color-typed name or rarity property, first on the item and then on its info.
        /// If there is none, it maps a rarity property's text to a fixed colour. Any unmatched name
        /// returns null, so the caller falls back to MirGold.
        /// </summary>
        private Color? GetRarityColour(ClientUserItem recipe)
        {
            if (recipe == null) return null;

            Color? col =
                TryGetColor(recipe, "NameColour", "NameColor", "RarityColour", "RarityColor") ??
                TryGetColor(recipe.Info, "NameColour", "NameColor", "RarityColour", "RarityColor");

            if (col.HasValue) return col.Value;

            object rarityObj =
                TryGetProp(recipe.Info, "Rarity", "ItemRarity", "RarityType") ??
                TryGetProp(recipe, "Rarity", "ItemRarity", "RarityType");

            if (rarityObj == null) return null;

            // Matches the rarity by its ToString text, so an enum value or a string with the same
            // name gives the same colour.
            switch (rarityObj.ToString())
            {
                case "Common": return Color.White;
                case "Superior": return Color.FromArgb(140, 220, 140);
                case "Elite": return Color.FromArgb(120, 180, 240);
                case "Legendary": return Color.FromArgb(255, 170, 60);
                case "Mythic": return Color.FromArgb(220, 120, 240);
                case "Epic": return Color.FromArgb(240, 90, 90);
                default: return null;
            }
        }

        /// <summary>
        /// Returns the value of the first listed property that exists, even when that value is
        /// null. For example, if Rarity exists but is null, ItemRarity is never tried.
        /// </summary>
        private object TryGetProp(object obj, params string[] names)
        {
            if (obj == null) return null;
            Type t = obj.GetType();

            foreach (string name in names)
            {
                var p = t.GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (p == null) continue;
                return p.GetValue(obj);
            }

            return null;
        }

        /// <summary>
        /// Unlike TryGetProp, this skips properties that are not typed Color and keeps searching,
        /// so a non-colour NameColour does not stop it from finding RarityColour.
        /// </summary>
        private Color? TryGetColor(object obj, params string[] names)
        {
            if (obj == null) return null;
            Type t = obj.GetType();

            foreach (string name in names)
            {
                var p = t.GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (p == null) continue;
                if (p.PropertyType != typeof(Color)) continue;

                object val = p.GetValue(obj);
                if (val is Color c) return c;
            }

            return null;
        }

        /// <summary>
        /// Links an ingredient's item and required amount to the label that shows its have/need
        /// count.
        /// </summary>
        private sealed class ItemReqRow
        {
            public ItemInfo Item;
            public long Amount;
            public DXLabel CountLabel;
        }

        /// <summary>
        /// Links a currency cost and its amount to the label that shows its have/need count.
        /// </summary>
        private sealed class CurrencyReqRow
        {
            public CurrencyInfo Currency;
            public long Amount;
            public DXLabel CountLabel;
        }
    }
}
