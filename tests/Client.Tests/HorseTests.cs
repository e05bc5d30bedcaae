/*
 * Tests the horse, stables, rune upgrade and spell book windows, followed by the static horse
 * rules and the effect deciders. The constructor pumps until the user rides Brown and item 14
 * (hay) is in the inventory. The class's own Pump hides the base one: after the wait it pushes
 * CEnvir.Now further ahead on each call and processes the scene, so windows redraw before the
 * assertions. Private fields of the windows are read by reflection.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Scenes;
using Client.Scenes.Views;
using Client.Scenes.Views.Character;
using Library;
using Server;

namespace Client.Tests
{
    /// <summary>The horse, stables, rune upgrade and spell windows against the server stand-in: the player has Brown and White, two runes of EXP 5000 and 800, and hay.</summary>
    [Collection("Settings")]
    public class HorseTests : GameSession
    {
        private static GameScene Game => GameScene.Game;

        /// <summary>
        /// The base constructor runs with no ready condition, so the waiting happens here instead.
        /// </summary>
        public HorseTests() => Pump(() => Game?.User.Horse == HorseType.Brown && Slot(14) >= 0);

        /// <summary>
        /// Static, so it keeps growing across tests; the third Pump in a run sets Now three seconds
        /// past the real time.
        /// </summary>
        private static int ticks;

        /// <summary>
        /// Calls to Pump in this class resolve here, not to GameSession.Pump.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            GameSession.Pump(done);
            CEnvir.Now = DateTime.Now.AddSeconds(++ticks); // past the windows' refresh throttles
            DXControl.ProcessScene();
        }

        /// <summary>
        /// Matches on the item info index and returns -1 when the item is absent.
        /// </summary>
        private static int Slot(int item) => Array.FindIndex(Game.Inventory, x => x?.Info?.Index == item);

        /// <summary>
        /// A field name that does not exist makes GetField return null, which fails here.
        /// </summary>
        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        [Fact]
        public void HorseWindowFeedsAndRenamesTheHorse()
        {
            Game.MenuBox.Controls.OfType<DXButton>().First(x => x.Label.Text == "Stables").InvokeMouseClick();
            int hay = Slot(14);
            Field<DXButton>(Game.HorseBox, "FeedButton").InvokeMouseClick();
            // A single feed takes the hay stack down to 4.
            Pump(() => Game.Inventory[hay].Count == 4);
            Assert.Equal("25%", Field<DXLabel>(Game.HorseBox, "ExperienceLabel").Text);

            Field<DXButton>(Game.HorseBox, "RenameButton").InvokeMouseClick();
            DXInputWindow input = Game.Controls.OfType<DXInputWindow>().Single();
            // Confirm stays disabled while the name box is empty.
            Assert.False(input.ConfirmButton.Enabled);
            input.ValueTextBox.TextBox.Text = "Storm";
            input.ConfirmButton.InvokeMouseClick();
            Pump(() => Game.User.HorseName == "Storm");
            Assert.Equal("Your Horse: Brown \"Storm\"", Field<DXLabel>(Game.HorseBox, "NameLabel").Text);
            // Renaming charges no game gold.
            Assert.Equal(0, SEnvir.Player.GameGold);
        }

        [Fact]
        public void StablesNpcPageSelectsAnUnlockedMountOnly()
        {
            // Opens NPC page 7 from the server side.
            Commands.Npc(new[] { "7" });
            Pump(() => Game.HorseBox.StableManagementMode);
            Dictionary<HorseType, DXButton> buttons = Field<Dictionary<HorseType, DXButton>>(Game.HorseBox, "StableButtons");
            DXButton select = Field<DXButton>(Game.HorseBox, "StableSelectButton");
            buttons[HorseType.Red].InvokeMouseClick();
            // Red is not unlocked yet, so Select stays off.
            Assert.False(select.Enabled);
            (SEnvir.Player.Stats[Stat.Rebirth], SEnvir.Player.Level) = (1, 50);
            Commands.Run("tame Red");
            Pump(() => select.Enabled);
            buttons[HorseType.White].InvokeMouseClick();
            select.InvokeMouseClick();
            Pump(() => Game.User.StableHorse == HorseType.White);
            Assert.Equal("Active", Field<Dictionary<HorseType, DXLabel>>(Game.HorseBox, "StableButtonStatusLabels")[HorseType.White].Text);
            Assert.False(select.Enabled);
            // The low byte of the horse buff's Extra holds the horse type, the same layout
            // PackBuffExtra uses below.
            Assert.Equal(HorseType.White, (HorseType)(Game.User.Buffs.Single(x => x.Type == BuffType.Horse).Extra & 0xFF));
        }

        private static void LinkRune(int slot)
        {
            // The first click picks up the inventory item and the second drops it into the rune
            // cell.
            Game.InventoryBox.Grid.Grid[slot].InvokeMouseClick();
            Game.NPCHorseRuneUpgradeBox.RuneCell.InvokeMouseClick();
        }

        /// <summary>
        /// The checkboxes sit one level down, inside the upgrade box's child controls, and only
        /// visible ones count.
        /// </summary>
        private static List<DXCheckBox> Options => Game.NPCHorseRuneUpgradeBox.Controls.SelectMany(x => x.Controls).OfType<DXCheckBox>().Where(x => x.Visible).ToList();

        [Fact]
        public void RuneUpgradeRaisesTheLinkedRuneAndUnlocksIt()
        {
            Commands.Npc(new[] { "6" });
            Pump(() => Game.NPCHorseRuneUpgradeBox.Visible);
            int rune = Slot(13);
            LinkRune(rune);
            Options[0].Checked = true;
            Field<DXButton>(Game.NPCHorseRuneUpgradeBox, "UpgradeButton").InvokeMouseClick();
            // The cell stays locked from the moment the request is sent until the server replies.
            Assert.True(Game.InventoryBox.Grid.Grid[rune].Locked);
            Pump(() => Game.Inventory[rune].Level == 2);
            Assert.False(Game.InventoryBox.Grid.Grid[rune].Locked);
            Assert.Equal(10, SEnvir.Player.Inventory[rune].AddedStats[Stat.MaxDC]);
            // Fame points drop from 5000 to 4900, which is the cost of 100 for level 1 shown at
            // the end of the next test.
            Assert.Equal(4900, SEnvir.Player.FamePoints);

            int maxDC = Game.User.Buffs.Single(x => x.Type == BuffType.Horse).Stats[Stat.MaxDC];
            Game.InventoryBox.Grid.Grid[rune].InvokeMouseClick();
            Game.HorseBox.RuneGrid[0].InvokeMouseClick();
            // Placing the upgraded rune in the horse's first rune slot raises the horse buff's
            // MaxDC by the rune's 10.
            Pump(() => Game.User.Buffs.Single(x => x.Type == BuffType.Horse).Stats[Stat.MaxDC] == maxDC + 10);
        }

        [Fact]
        public void RuneOptionsFollowTheShapeAndAnUnreadyRuneIsRefused()
        {
            Commands.Npc(new[] { "6" });
            Pump(() => Game.NPCHorseRuneUpgradeBox.Visible);
            Assert.Empty(Options);
            Assert.False(Field<DXButton>(Game.NPCHorseRuneUpgradeBox, "UpgradeButton").Enabled);
            int unready = Slot(19);
            LinkRune(Slot(20));
            // Item 20 offers 8 options and item 13 offers 10, so the option count depends on the
            // rune linked.
            Assert.Equal(8, Options.Count);
            LinkRune(Slot(13));
            Assert.Equal(10, Options.Count);
            LinkRune(unready);
            Options[0].Checked = true;
            // Process is run by hand so the status label reflects the unready rune.
            Game.NPCHorseRuneUpgradeBox.Process();
            Assert.Equal("Rune needs more EXP.", Field<DXLabel>(Game.NPCHorseRuneUpgradeBox, "StatusLabel").Text);

            // The packet below skips the window's check; the cell is locked by hand so that its
            // unlocking marks the server's reply.
            Game.InventoryBox.Grid.Grid[unready].Locked = true;
            CEnvir.Enqueue(new Library.Network.ClientPackets.NPCHorseRuneUpgrade { Rune = new CellLinkInfo { GridType = GridType.Inventory, Slot = unready, Count = 1 }, Stat = HorseRuneUpgradeStat.HP });
            Pump(() => !Game.InventoryBox.Grid.Grid[unready].Locked);
            // The server refuses the upgrade: level and fame are unchanged.
            Assert.Equal(1, SEnvir.Player.Inventory[unready].Level);
            Assert.Equal(5000, SEnvir.Player.FamePoints);
            // Costs are 0 at levels 0 and 11, and 100, 400 and 10000 at levels 1, 2 and 10.
            Assert.Equal(new[] { 0L, 100, 400, 10000, 0 }, new[] { 0, 1, 2, 10, 11 }.Select(Globals.GetHorseRuneUpgradeFamePointCost).ToArray());
        }

        [Fact]
        public void SpellBookHoldsATabPerSchoolOfTheClassWithItsCells()
        {
            // The S key opens the spell book.
            Game.OnKeyDown(new KeyEventArgs(Keys.S));
            Assert.True(Game.MagicBox.Visible);
            Assert.Equal(new[] { MagicSchool.Passive, MagicSchool.Active }, Game.MagicBox.SchoolTabs.Select(x => x.School).ToArray());
            MagicTab tab = Game.MagicBox.SchoolTabs[1];
            Assert.Equal("Active • 1 skills", tab.HeaderLabel.Text);
            MagicCell cell = tab.ContentContainer.Controls.OfType<MagicCell>().Single();
            // The cell's last label shows the learned level.
            Assert.Equal(("Slaying", new Point(5, 4), $"Level: {Game.User.Magics[cell.Info].Level}"), (cell.Info.Name, cell.Location, cell.Controls.OfType<DXLabel>().Last().Text));
            Game.User.Magics.Remove(cell.Info);
            // Once the magic is removed, RefreshLevel shows "Not learned".
            cell.RefreshLevel();
            Assert.Equal("Not learned", cell.Controls.OfType<DXLabel>().Last().Text);
        }

        [Fact]
        public void HorseProgressionGatesUnlocksAndLevels()
        {
            Assert.Equal(new[] { HorseType.Brown, HorseType.White, HorseType.Red, HorseType.Black, HorseType.WhiteUnicorn, HorseType.RedUnicorn }, HorseProgressionRules.Gates.Select(x => x.Horse).ToArray());
            int mask = HorseProgressionRules.Bit(HorseType.Brown) | HorseProgressionRules.Bit(HorseType.Red);
            // IsUnlocked tests one bit of the mask, and None is never unlocked by it.
            Assert.Equal(new[] { false, true, false, true }, new[] { HorseType.None, HorseType.Brown, HorseType.White, HorseType.Red }.Select(x => HorseProgressionRules.IsUnlocked(mask, x)).ToArray());
            // White needs level 40 with no rebirth; level 39 is refused.
            Assert.True(HorseProgressionRules.CanTame(HorseType.White, 0, 40));
            Assert.False(HorseProgressionRules.CanTame(HorseType.White, 0, 39));
            Assert.True(HorseProgressionRules.CanTame(HorseType.Red, 2, 1));
            Assert.Equal(230, HorseProgressionRules.GetStats(HorseType.Brown, 2)[Stat.MaxHP]);
            int level = 1, experience = 9000;
            // 9000 + 12500 = 21500 experience ends at level 3 with 1500 left over.
            HorseProgressionRules.AddExperience(ref level, ref experience, 12500);
            Assert.Equal((3, 1500), (level, experience));
            // The horse (3 for Red) sits in bits 0–7, the level 7 in bits 8–15 and 4200 from bit
            // 16, giving 275252995.
            Assert.Equal(3 | 7 << 8 | 4200 << 16, HorseProgressionRules.PackBuffExtra(HorseType.Red, 7, 4200));
        }

        [Fact]
        public void EffectDecidersChooseByTypeAndShape()
        {
            // Even when no image is returned, the out offsets are set, here to (-5, 20).
            Assert.Null(ItemEffectDecider.GetItemEffectImageOrNull(ItemType.Stances, 2, out int x, out int y));
            Assert.Equal((-5, 20), (x, y));
            ItemEffectDecider.GetItemEffectImageOrNull(ItemType.Weapon, 2, out x, out y);
            Assert.Equal((0, 0), (x, y));
            FameEffectDecider.GetFameEffectImageOrNull(7, out x, out y);
            Assert.Equal((-17, -15), (x, y));
            Assert.Null(FameEffectDecider.GetFameEffectImageOrNull(10, out x, out y));
        }
    }
}
