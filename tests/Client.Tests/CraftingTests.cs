/*
 * Exercises the NPC crafting, recipe, recycle and material exchange windows, and the server checks
 * behind them. The usual path runs as follows: an SEnvir console command opens the NPC page, Link
 * moves an item from the bag into a window cell, and Tick lets the window refresh. A button then
 * sends the request, and Pump waits for the server's reply. Each test also sends packets straight
 * through CEnvir.Enqueue, to show the server refuses what the window would not offer, checking
 * chat messages and unchanged counts.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Scenes;
using Client.Scenes.Views;
using Library;
using Library.SystemModels;
using Server;
using C = Library.Network.ClientPackets;

namespace Client.Tests
{
    /// <summary>The crafting windows against the server stand-in, which starts the player with recipes, materials and crafted items.</summary>
    [Collection("Settings")]
    public class CraftingTests : GameSession
    {
        private GameScene Game => GameScene.Game;

        /// <summary>
        /// The session counts as ready once the bag holds an item with InfoIndex 41, which a later
        /// test links as a recipe.
        /// </summary>
        public CraftingTests() : base(() => GameScene.Game?.Inventory.Any(x => x?.InfoIndex == 41) == true) { }

        /// <summary>
        /// Calls the click handler directly, so the control's screen position plays no part.
        /// </summary>
        private static void Click(DXControl control) => control.OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

        /// <summary>
        /// Each Tick sets the clock one more minute ahead than the last. Every call therefore lands
        /// later than any before it, across tests too.
        /// </summary>
        private static int Ticks;

        /// <summary>Runs a window's frame far enough past its last that its throttled refresh runs.</summary>
        private static void Tick(DXControl window)
        {
            CEnvir.Now = DateTime.Now.AddMinutes(++Ticks);
            window.Process();
        }

        /// <summary>
        /// Single throws unless exactly one direct child button has that text.
        /// </summary>
        private static DXButton Button(DXControl window, string text) => window.Controls.OfType<DXButton>().Single(x => x.Label.Text == text);

        /// <summary>
        /// Returns the first bag slot of that item whose two crafting origin indexes add up to 0,
        /// so items tagged with origin 1 or 2 are skipped. Returns -1 if there is none.
        /// </summary>
        private int Slot(int itemIndex) => Array.FindIndex(Game.Inventory, x => x?.InfoIndex == itemIndex && x.ProfessionCraftingOriginIndex + x.CraftingOriginIndex == 0);

        /// <summary>Picks the bag's first item of a kind up and puts it in a window's linked cell.</summary>
        private void Link(int itemIndex, DXItemGrid grid)
        {
            // The first click picks the item up from its bag cell, and the second drops it into
            // the window's first cell.
            Click(Game.InventoryBox.Grid.Grid[Slot(itemIndex)]);
            Click(grid.Grid[0]);
        }

        private void Npc(int page, Func<bool> open)
        {
            SEnvir.CommandQueue.Enqueue($"npc {page}");
            Pump(open);
        }

        /// <summary>
        /// Sums the stack counts over every bag slot of that item, crafted copies included.
        /// </summary>
        private long Count(int itemIndex) => Game.Inventory.Where(x => x?.InfoIndex == itemIndex).Sum(x => x.Count);

        private long Gold => Game.User.GetCurrency(Globals.CurrencyInfoList.Binding.First(x => x.Type == CurrencyType.Gold)).Amount;

        [Fact]
        public void CraftingALinkedRecipeTakesIngredientsExtraAndGoldAndGivesTheResult()
        {
            long ore = Count(8), gold = Gold;
            Npc(1, () => Game.NPCCraftingBox.Visible);
            NPCCraftingWindow window = Game.NPCCraftingBox;
            Link(11, window.RecipeCell);
            Link(10, window.ExtraCell);
            // Runs a frame so that Crafting reflects the two linked cells before it is read.
            Tick(window);
            Assert.Equal(1, window.Crafting.Index);
            Assert.Contains(window.Controls.OfType<DXLabel>(), x => x.Text == window.Crafting.Description);
            Click(Button(window, CEnvir.Language.NPCCraftingCraftButton));
            // The linked recipe slot stays locked while the request is pending.
            Assert.True(Game.InventoryBox.Grid.Grid[Slot(11)].Locked);

            Pump(() => Gold == gold - 800);
            // After the craft the recipe count is 1, item 8 is 5 lower, and items 9 and 10 stand
            // at 4 and 2. Two results of item 3 carry crafting origin 1.
            Assert.Equal((1L, ore - 5, 4L, 2L), (Count(11), Count(8), Count(9), Count(10)));
            Assert.Equal(2, Game.Inventory.Count(x => x?.InfoIndex == 3 && x.CraftingOriginIndex == 1));
            Assert.False(Game.InventoryBox.Grid.Grid[Slot(11)].Locked);

            // Now short of 800 gold: the window refuses, and so does the stand-in when asked anyway.
            Link(11, window.RecipeCell);
            Link(10, window.ExtraCell);
            Tick(window);
            Assert.False(Button(window, CEnvir.Language.NPCCraftingCraftButton).Enabled);
            Assert.Contains(window.Controls.OfType<DXLabel>(), x => x.Text == CEnvir.Language.NPCCraftingStatusNotEnoughCurrency);
            // This packet goes around the disabled button. Counts and gold stay as they were after
            // the first craft.
            CEnvir.Enqueue(new C.NPCCrafting { Recipe = new CellLinkInfo { GridType = GridType.Inventory, Slot = Slot(11) }, Extra = new CellLinkInfo { GridType = GridType.Inventory, Slot = Slot(10) } });
            Pump(() => Game.ChatBox.Controls.OfType<DXLabel>().Any(x => x.Text == "Not enough Gold."));
            Assert.Equal((1L, ore - 5, gold - 800), (Count(11), Count(8), Gold));
        }

        [Fact]
        public void TheStandInRefusesACraftWithoutTheExtraItemOrTheIngredients()
        {
            long ore = Count(8);
            // Gold is raised on the server side, so only missing items can cause a refusal. The
            // client reads the same 100000 afterwards.
            SEnvir.Player.Gold = 100000;
            // Item 9 is linked as the extra here, and the second request links no extra at all.
            CEnvir.Enqueue(new C.NPCCrafting { Recipe = new CellLinkInfo { GridType = GridType.Inventory, Slot = Slot(11) }, Extra = new CellLinkInfo { GridType = GridType.Inventory, Slot = Slot(9) } });
            CEnvir.Enqueue(new C.NPCCrafting { Recipe = new CellLinkInfo { GridType = GridType.Inventory, Slot = Slot(41) } });
            Pump(() => Game.ChatBox.Controls.OfType<DXLabel>().Any(x => x.Text == "Not enough Dragon Scale."));
            Assert.Contains(Game.ChatBox.Controls.OfType<DXLabel>(), x => x.Text == "Bring 1x Dragon Scale.");
            // Neither request changed the recipe count, item 8 or gold.
            Assert.Equal((2L, ore, 100000L), (Count(11), Count(8), Gold));
        }

        [Fact]
        public void RecipeDialogShowsOnlyTheRecipesDesignsWithHeldAndNeededCounts()
        {
            CraftingRecipeDialog dialog = Game.CraftingRecipeBox;
            // The last design tab is picked first, then recipe 1 is chosen. Recipe 1 has no third
            // design, so the selection falls back to design 1.
            dialog.DesignTabs.SelectedTab = dialog.DesignTabs.Tabs.Last();
            dialog.RecipeList.SelectItem(Globals.CraftingRecipeInfoList.Binding[1]);

            Assert.Equal(new[] { true, true, false }, dialog.DesignTabs.Tabs.Select(x => x.TabButton.Visible));
            Assert.Equal(1, ((CraftingDesignTab)dialog.DesignTabs.SelectedTab).Design);
            // Short labels are skipped, which leaves the ingredient lines in the form "name   held
            // / needed". Silk Thread at 6 / 20 is short of the need and shows red.
            DXLabel[] texts = dialog.DesignTabs.SelectedTab.Controls.Where(x => x.Visible).SelectMany(x => x.Controls.OfType<DXLabel>()).Where(x => x.Text.Length > 3).ToArray();
            Assert.Equal(new[] { $"Iron Ore   {Count(8)} / 10", "Silk Thread   6 / 20" }, texts.Select(x => x.Text));
            Assert.Equal(new[] { Color.White, Color.Red }, texts.Select(x => x.ForeColour));

            CraftingRecipeInfo robe = Globals.CraftingRecipeInfoList.Binding[0];
            // Designs 1 to 3 of recipe 0 have 2, 2 and 1 ingredients. A null recipe gives an empty
            // list.
            Assert.Equal(new[] { 2, 2, 1 }, Enumerable.Range(1, 3).Select(x => CraftingRecipeDialog.GetDesignIngredients(robe, x).Count));
            Assert.Empty(CraftingRecipeDialog.GetDesignIngredients(null, 1));
            Assert.False(CraftingRecipeDialog.HasDesign(Globals.CraftingRecipeInfoList.Binding[1], 3));
        }

        [Fact]
        public void RecyclingACraftedItemReturnsItsIngredientShareAndCleaningClearsNegativeResistance()
        {
            long ore = Count(8);
            Npc(2, () => Game.NPCRecycleBox.Visible);
            NPCRecycleWindow window = Game.NPCRecycleBox;
            // Picks the first item 5 in the bag with no origin filter, which the window matches to
            // profession crafting recipe 2.
            Click(Game.InventoryBox.Grid.Grid[Array.FindIndex(Game.Inventory, x => x?.InfoIndex == 5)]);
            Click(window.ItemGrid.Grid[0]);
            Assert.Equal(2, window.ProfessionCrafting.Index);
            Click(Button(window, CEnvir.Language.NPCRecycleButton));
            // The recycle returns 2 of item 8, leaves item 9 at 8 and removes item 5.
            Pump(() => Count(8) == ore + 2);
            Assert.Equal((8L, 0L), (Count(9), Count(5)));

            // The robe's design returns nothing, so only cleaning is offered, and the stand-in refuses the recycle too.
            int robe = Array.FindIndex(Game.Inventory, x => x?.ProfessionCraftingOriginIndex == 1);
            Click(Game.InventoryBox.Grid.Grid[robe]);
            Click(window.ItemGrid.Grid[0]);
            // Recycle is disabled for this item, yet the packet is queued anyway before the clean
            // button is clicked.
            Assert.False(Button(window, CEnvir.Language.NPCRecycleButton).Enabled);
            CEnvir.Enqueue(new C.NPCRecycle { Item = new CellLinkInfo { GridType = GridType.Inventory, Slot = robe, Count = 1 } });
            Click(Button(window, CEnvir.Language.NPCRecycleCleanNegativeResButton));
            Pump(() => Game.Inventory[robe].AddedStats[Stat.MagicResist] == 0);
            Assert.Contains(Game.ChatBox.Controls.OfType<DXLabel>(), x => x.Text == "Recycling it returns nothing.");
            // Cleaning zeroes only the negative MagicResist, and the positive MaxAC of 1 stays.
            Assert.Equal(1, Game.Inventory[robe].AddedStats[Stat.MaxAC]);

            // A horse rune upgraded to +1 is reset to +0 for 250,000 Gold and 1 Gem Essence; a rune at +0 is refused.
            int rune = Slot(13);
            SEnvir.Player.Gold = 300000;
            CEnvir.Enqueue(new C.NPCHorseRuneUpgrade { Rune = new CellLinkInfo { GridType = GridType.Inventory, Slot = rune, Count = 1 }, Stat = HorseRuneUpgradeStat.DC });
            CEnvir.Enqueue(new C.NPCRecycle { Item = new CellLinkInfo { GridType = GridType.Inventory, Slot = Slot(20), Count = 1 } });
            Pump(() => Game.ChatBox.Controls.OfType<DXLabel>().Any(x => x.Text == "That rune has no upgrades."));
            Click(Game.InventoryBox.Grid.Grid[rune]);
            Click(window.ItemGrid.Grid[0]);
            // Level 2 is the rune at +1. Gold is 300000 and item 53 counts 2 before the reset.
            Assert.Equal((2, 300000L, 2L), (Game.Inventory[rune].Level, Gold, Count(53)));
            Click(Button(window, "RESET HORSE RUNE"));
            Pump(() => Game.Inventory[rune].Level == 1);
            // The reset takes 250000 of the 300000 gold, leaving 50000, and uses one item 53. It
            // also clears every added stat.
            Assert.Equal((50000L, 1L, 0), (Gold, Count(53), Game.Inventory[rune].AddedStats.Count));
        }

        [Fact]
        public void RecycleShareFollowsTheRecipePercentAndTheIngredientRarity()
        {
            ItemInfo ore = Globals.ItemInfoList.Binding.Single(x => x.Index == 8), thread = Globals.ItemInfoList.Binding.Single(x => x.Index == 9);
            ItemInfo scale = Globals.ItemInfoList.Binding.Single(x => x.Index == 10), sword = Globals.ItemInfoList.Binding.Single(x => x.Index == 3);
            // For the sword with 10 and 1, the fourth argument decides the refund: -1 gives 0, 0
            // and 50 give 2, and 15 gives 1.
            Assert.Equal(0, PlayerConnection.RecycleRefund(sword, 10, 1, -1, 1));
            Assert.Equal(2, PlayerConnection.RecycleRefund(sword, 10, 1, 0, 1));
            Assert.Equal(2, PlayerConnection.RecycleRefund(sword, 10, 1, 50, 1));
            Assert.Equal(1, PlayerConnection.RecycleRefund(sword, 10, 1, 15, 1));
            // With the same arguments, item 8 refunds 2, item 9 refunds 1 and item 10 refunds 0.
            Assert.Equal((2L, 1L, 0L), (PlayerConnection.RecycleRefund(ore, 10, 1, 50, 1), PlayerConnection.RecycleRefund(thread, 10, 1, 50, 1), PlayerConnection.RecycleRefund(scale, 10, 1, 50, 1)));
            // Larger third and fifth arguments raise item 8's refund to 3.
            Assert.Equal(3, PlayerConnection.RecycleRefund(ore, 10, 3, 50, 2));
        }

        [Fact]
        public void MaterialExchangeListsOwnedCountsAndExchangesOnlyWhatIsAffordable()
        {
            long gold = Gold;
            Npc(3, () => Game.MaterialExchangeBox.Controls.OfType<MaterialExchangeRow>().Count(x => x.Visible) == 3);
            MaterialExchangeRow[] rows = Game.MaterialExchangeBox.Controls.OfType<MaterialExchangeRow>().Take(3).ToArray();
            // Owned amounts mirror the bag, and only rows the player can afford have their button
            // enabled.
            Assert.Equal(new[] { Count(8), 6L, 3L }, rows.Select(x => x.Info.OwnedAmount));
            Assert.Equal(new[] { true, true, false }, rows.Select(x => x.Controls.OfType<DXButton>().Single().Enabled));

            // Exchanging on row 1 takes item 9 from 6 to 2 and item 10 from 3 to 4, which leaves
            // row 1 unaffordable.
            Click(rows[1].Controls.OfType<DXButton>().Single());
            Pump(() => rows[2].Info.OwnedAmount == 4);
            Assert.Equal((2L, 4L), (Count(9), Count(10)));
            Assert.False(rows[1].Controls.OfType<DXButton>().Single().Enabled);

            // Sent directly, page 3 is refused for lacking 5 of item 10, with only 4 held. Gold is
            // unchanged over the whole test.
            CEnvir.Enqueue(new C.MaterialExchangeExecute { PageIndex = 3 });
            Pump(() => Game.ChatBox.Controls.OfType<DXLabel>().Any(x => x.Text == "You need 5x Dragon Scale."));
            Assert.Equal((4L, gold), (Count(10), Gold));
        }
    }
}
