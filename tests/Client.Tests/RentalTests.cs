/*
 * Tests the appearance rental, skill level-up and gem extraction windows in GameSession's loopback
 * mode. The player starts with 60000 gold and 50000 game gold, and each test begins once the
 * client shows that game gold and Discipline level 1. NPC pages are opened by feeding an
 * S.NPCResponse straight to the client's Process, with no round trip. Purchases go through clicks
 * or queued client packets, and the tests pump until the server's answer shows. Some packets are
 * sent without the window's checks to see the server refuse them.
 */
using System.Reflection;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Scenes;
using Client.Scenes.Views;
using Library;
using Library.SystemModels;
using Server;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Client.Tests
{
    /// <summary>Appearance rental, skill level-up and gem extraction, client and server stand-in joined by a loopback link.</summary>
    [Collection("Settings")]
    public class RentalTests : GameSession
    {
        private readonly GameScene game;

        /// <summary>
        /// The game scene is captured only after the ready condition has held.
        /// </summary>
        public RentalTests() : base(() => GameScene.Game?.User.GameGold?.Amount == 50000 && GameScene.Game.User.Discipline.Level == 1, new PlayerState { Gold = 60000, GameGold = 50000 }) => game = GameScene.Game;

        private static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        private static void Click(DXControl control) => control.OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        /// <summary>
        /// Every list item is expected to carry an NPCGood.
        /// </summary>
        private static string[] Names(DXListBox list) => list.Items.Select(x => ((NPCGood)x.Item).Item.ItemName).ToArray();
        private int Slot(string name) => Array.FindIndex(game.Inventory, x => x?.Info?.ItemName == name);
        /// <summary>
        /// Adds up every stack of the item, not just the first.
        /// </summary>
        private long Count(string name) => game.Inventory.Where(x => x?.Info?.ItemName == name).Sum(x => x.Count);

        [Fact]
        public void TheWardrobeRentsAWeaponAndArmourForGameGoldMakingAStyleSetAndRemovesThem()
        {
            Click(game.MenuBox.Controls.OfType<DXButton>().Single(x => x.Label.Text == "Wardrobe"));
            NPCAppearanceRentalWindow box = game.NPCAppearanceRentalBox;
            Assert.True(box.Visible && box.PremiumStoreMode);
            Assert.Equal("Frost Blade", Get<DXLabel>(box, "NameLabel").Text);

            // Rents the preselected Frost Blade for 3 days.
            Click(Get<DXButton>(box, "Rent3Button"));
            Pump(() => game.User.HasActiveRentalWeapon);
            Get<DXTabControl>(box, "TabControl").SelectedTab = Get<DXTab>(box, "ArmourTab");
            DXListBox armours = Get<DXListBox>(box, "ArmourList");
            armours.SelectedItem = armours.Items.Single(x => ((NPCGood)x.Item).Item.ItemName == "Frostbound Mail");
            Click(Get<DXButton>(box, "Rent3Button"));
            Pump(() => game.User.HasActiveRentalArmour);

            // Two 3-day rentals took 45000 from the 50000 game gold.
            Assert.Equal(5000, game.User.GameGold.Amount);
            // Three days is 72 hours, and a little time has already passed.
            Assert.InRange(game.User.RentalArmourRemainingTime.TotalHours, 71.9, 72);
            // Process is run by hand so the info label shows the set made by the two rentals.
            box.Process();
            Assert.Equal("Style Set: Frostbound Striker — +1 AC, +1 MR", Get<DXLabel>(box, "InfoLabel").Text);

            Click(Get<DXButton>(box, "RemoveWeaponButton"));
            Pump(() => !game.User.HasActiveRentalWeapon);
            // Removing the weapon leaves the armour rental in place.
            Assert.True(game.User.HasActiveRentalArmour);
        }

        [Fact]
        public void RentalGoodsFollowClassAndGenderAndTheServerRefusesWhatCannotBeHad()
        {
            NPCAppearanceRentalWindow box = game.NPCAppearanceRentalBox;
            CEnvir.Connection.Process(new S.NPCResponse { PageIndex = 4 });
            Assert.Equal(new[] { "Phoenix Robe", "Frostbound Mail" }, Names(Get<DXListBox>(box, "ArmourList")));
            game.User.Class = MirClass.Wizard;
            game.User.Gender = MirGender.Female;
            box.SetPage(Globals.Find(Globals.NPCPageList, 4));
            // A female wizard also gets Robe of Stars.
            Assert.Equal(new[] { "Phoenix Robe", "Robe of Stars", "Frostbound Mail" }, Names(Get<DXListBox>(box, "ArmourList")));
            Assert.Equal(new[] { "Frost Blade" }, Names(Get<DXListBox>(box, "WeaponList")));
            Assert.False(Get<DXButton>(box, "Rent7Button").Enabled);

            // 29999 game gold is set on the server before the three requests.
            SEnvir.Player.GameGold = 29999;
            foreach (C.NPCAppearanceRent rent in new[] { new C.NPCAppearanceRent { ItemIndex = 6, Days = 3 }, new C.NPCAppearanceRent { ItemIndex = 17, Days = 7 }, new C.NPCAppearanceRent { ItemIndex = 16, Days = 3 } })
            {
                // Zeroing the client's amount means the wait ends only once the server sends back
                // 29999, proving it answered without charging.
                game.User.GameGold.Amount = 0;
                CEnvir.Enqueue(rent);
                Pump(() => game.User.GameGold.Amount == 29999);
            }
            Assert.False(game.User.HasActiveRentalArmour || game.User.HasActiveRentalWeapon);
        }

        [Fact]
        public void LevellingASkillSpendsItsStonesAndTheNextLevelWaitsForDiscipline()
        {
            CEnvir.Connection.Process(new S.NPCResponse { PageIndex = 5 });
            NPCSkillLevelUpDialog box = game.NPCSkillLevelUpBox;
            Assert.Equal("Upgrade: Slaying  (Lv 3 -> 4)", Get<DXLabel>(box, "InfoLabel").Text);
            long stones = Count("Slaying Skill Stone");
            Assert.Equal($"x{stones}", Get<DXLabel>(box, "StoneLabel").Text);

            MagicInfo slaying = Globals.Find(Globals.MagicInfoList, 2);
            Click(Get<DXButton>(box, "UpgradeButton"));
            // The upgrade from level 3 to 4 takes one stone.
            Pump(() => game.User.Magics[slaying].Level == 4);
            box.Process();
            Assert.Equal(stones - 1, Count("Slaying Skill Stone"));
            // The next level needs Discipline D2 and 2 stones, so Upgrade is disabled.
            Assert.Equal("Locked Lv 5: Discipline D2 required.", Get<DXLabel>(box, "InfoLabel").Text);
            Assert.Equal($"Cost: 2x Slaying Skill Stone   (You have: {stones - 1})", Get<DXLabel>(box, "CostLabel").Text);
            Assert.False(Get<DXButton>(box, "UpgradeButton").Enabled);
        }

        [Fact]
        public void SkillRowsShowTheirStateInOrderAndMasteryIsGatedAndPricedByLevel()
        {
            CEnvir.Connection.Process(new S.NPCResponse { PageIndex = 5 });
            NPCSkillLevelUpDialog box = game.NPCSkillLevelUpBox;
            DXListBox list = Get<DXListBox>(box, "SkillList");
            // Each row is read as its non-empty label texts, joined with spaces.
            string Rows() => string.Join("; ", list.Items.Select(x => string.Join(" ", x.Controls.OfType<DXLabel>().Select(l => l.Text).Where(t => t != ""))));
            Assert.Equal("Slaying Upgrade: 3 -> 4; Swordsmanship Level 7 / MAX", Rows());
            Click(list.Items.Last());
            Click(list.Items.First());
            // After the selection moves back to the first row, the last row's name is shown in
            // grey (190, 190, 190).
            Assert.Equal(System.Drawing.Color.FromArgb(190, 190, 190), Get<DXLabel>(list.Items.Last(), "NameLabel").ForeColour);

            MagicInfo slaying = Globals.Find(Globals.MagicInfoList, 2), sword = Globals.Find(Globals.MagicInfoList, 1);
            game.User.Magics[slaying].Level = 1;
            game.User.Magics[sword].ItemRequired = true;
            box.NotifyMagicChanged();
            // At level 1, Slaying waits for level 10, and a skill that needs an item is shown as
            // locked.
            Assert.Equal("Slaying Next rank training from Lv 10; Swordsmanship Locked (waiting for auto-unlock)", Rows());
            game.User.Level = 10;
            box.RefreshList();
            Assert.StartsWith("Slaying Train by use: Lv 1 -> 2", Rows());

            game.User.Magics[slaying].Level = 5;
            game.User.Discipline.Level = 9;
            box.NotifyMagicChanged();
            Assert.Equal("Locked Lv 6: Rebirth 2 required.", Get<DXLabel>(box, "InfoLabel").Text);
            // Mastery costs 1 to 4 stones for levels 4 to 7, and 0 at 3 and 8.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 0 }, new[] { 3, 4, 5, 6, 7, 8 }.Select(SkillProgressionRules.GetMasteryStoneCost));

            C.NPCSkillLevelUp atMax = new C.NPCSkillLevelUp { Magic = MagicType.Swordsmanship };
            // Removing the maxed skill on the client means the wait ends only when the server
            // sends it back, still at level 7.
            game.User.Magics.Remove(sword);
            CEnvir.Enqueue(atMax);
            Pump(() => game.User.Magics.ContainsKey(sword));
            Assert.Equal(7, game.User.Magics[sword].Level);
        }

        /// <summary>
        /// Picks up the named item from the inventory, then drops it into the window's cell.
        /// </summary>
        private void Link(DXItemCell cell, string item)
        {
            Click(game.InventoryBox.Grid.Grid[Slot(item)]);
            Click(cell);
        }

        [Fact]
        public void GemsComeOutOfALinkedItemOneOrAllForGold()
        {
            CEnvir.Connection.Process(new S.NPCResponse { PageIndex = 8 });
            GemExtractDialog box = game.GemExtractBox;
            DXLabel info = Get<DXLabel>(box, "InfoLabel");
            Link(box.ItemCell, "Wooden Sword");
            Pump(() => info.Text == "Embedded Gems / Orbs: 2");
            // Extracting both gems at once is priced at 37,500 gold plus a Gem Essence.
            Assert.Equal("Extract All: 37,500 Gold + Gem Essence.", Get<DXLabel>(box, "CostAllLabel").Text);

            Click(Get<List<DXControl>>(box, "GemRows")[0].Controls.OfType<DXButton>().Single());
            Pump(() => info.Text == "Embedded Gems / Orbs: 1");
            // Gold drops from 60000 to 35000, so one gem cost 25000, and a Ruby came out.
            Assert.Equal(35000, game.User.Currencies.Single(x => x.Info.Type == CurrencyType.Gold).Amount);
            Assert.True(Slot("Ruby") >= 0);

            Link(box.ToolCell, "Gem Essence");
            Click(Get<DXButton>(box, "ExtractAllButton"));
            Pump(() => info.Text == "No embedded gems.");
            // Extracting the last gem with the essence took 35000 − 16250 = 18750 gold.
            Assert.Equal(16250, game.User.Currencies.Single(x => x.Info.Type == CurrencyType.Gold).Amount);
            Assert.Equal(1, game.Inventory[Slot("Gem Essence")].Count);
            Assert.True(Slot("Sapphire") >= 0);
        }

        [Fact]
        public void ExtractingAllNeedsGemEssenceAndEnoughGold()
        {
            ClientUserItem sword = SEnvir.Player.Inventory[Slot("Wooden Sword")];
            // The first request has no tool (slot -1) and ample gold; the second has the tool but
            // 37499 gold, one below the 37,500 price.
            foreach (int toolSlot in new[] { -1, Slot("Gem Essence") })
            {
                SEnvir.Player.Gold = toolSlot < 0 ? 60000 : 37499;
                CEnvir.Enqueue(new C.ExtractItemGems { GridType = GridType.Inventory, Slot = Slot("Wooden Sword"), ToolGridType = GridType.Inventory, ToolSlot = toolSlot });
                // An empty list is fed in first, so the count returns to 2 only when the server's
                // gem list arrives.
                game.GemExtractBox.ReceiveGemList(new S.ItemGemList());
                Pump(() => Get<int>(game.GemExtractBox, "LastGemCount") == 2);
            }
            // Both requests were refused: the sword keeps 2 gems and the gold is unchanged.
            Assert.Equal(2, SEnvir.Player.ItemGems[sword].Count);
            Assert.Equal(37499, SEnvir.Player.Gold);
        }
    }
}
