/*
 * Drives the monster and item atlas, the monster drop list, the codex and the boss tracker through
 * their controls, and checks the rows they show against the session's data and server replies.
 * Rows are found by walking the control tree and matching a row class by its name. Each row is
 * then reduced to its visible label texts joined with "|", so the assertions compare plain
 * strings. Codex and tracker data come from the server, so those tests Pump until entries arrive,
 * and queue SEnvir console commands to change server state before a refresh.
 */
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Scenes;
using Client.Scenes.Views;
using Library;
using Server;

namespace Client.Tests
{
    /// <summary>
    /// Classes in the "Settings" xUnit collection run one at a time, which matters because they
    /// share static state such as GameScene.Game, DXControl.ActiveScene and the SEnvir command
    /// queue.
    /// </summary>
    [Collection("Settings")]
    public class AtlasTests : GameSession
    {
        private readonly GameScene game;

        /// <summary>
        /// The base receives the condition for a ready session, and the scene is read only after
        /// that. xUnit builds a new instance for each test, so this runs once per test.
        /// </summary>
        public AtlasTests() : base(() => CEnvir.StartInformation != null) => game = GameScene.Game;

        /// <summary>
        /// Flattens the tree depth-first, with each child placed right before its own descendants.
        /// Results follow tree order and include hidden controls.
        /// </summary>
        private static IEnumerable<DXControl> All(DXControl control) => control.Controls.SelectMany(x => new[] { x }.Concat(All(x)));
        /// <summary>
        /// Matches by runtime type name, so the row classes need not be reachable from here. Only
        /// the row's own Visible flag is checked, not its ancestors'.
        /// </summary>
        private static IEnumerable<DXControl> Rows(DXControl control, string type) => All(control).Where(x => x.GetType().Name == type && x.Visible);
        /// <summary>
        /// Each row becomes the texts of its visible labels, in tree order, joined by "|". A hidden
        /// label leaves no slot, but a visible empty one leaves an empty slot, as in "Base:
        /// 1%||x1".
        /// </summary>
        private static string[] Texts(IEnumerable<DXControl> rows) => rows.Select(x => string.Join("|", All(x).OfType<DXLabel>().Where(l => l.Visible).Select(l => l.Text))).ToArray();
        private DXButton MenuButton(string label) => All(game.MenuBox).OfType<DXButton>().First(x => x.Label.Text == label);

        /// <summary>
        /// Fills the inner text box and makes the box the focused control. It then delivers an
        /// Enter key press ('\r') to run the search, as a user would.
        /// </summary>
        private static void Search(DXTextBox box, string text)
        {
            box.TextBox.Text = text;
            DXControl.FocusControl = box;
            box.OnKeyPress(new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void InventoryButtonOpensTheAtlasListingMonstersByNameWithTheFirstShown()
        {
            // The atlas opens with rows sorted by name and the first monster, Ancient Dragon, in
            // the detail panel.
            game.InventoryBox.AtlasButton.InvokeMouseClick();

            Assert.True(game.AtlasBox.IsVisible);
            Assert.Equal(new[] { "Ancient Dragon", "Bone Lord", "Cursed Mage", "Evil Snake", "Forest Yeti", "Golden Pig", "Hen", "Oma King", "Oma Warrior", "Red Moon Spider", "Skeleton Captain", "Storm Titan", "Zuma King" },
                Texts(Rows(game.AtlasBox, "MonsterRow")));
            // Each monster row, hidden ones included, must end within its parent's height, so no
            // row runs past the list area.
            Assert.All(All(game.AtlasBox).Where(x => x.GetType().Name == "MonsterRow"), x => Assert.InRange(x.Location.Y + x.Size.Height, 0, x.Parent.Size.Height));
            string[] panel = All(game.AtlasBox).OfType<DXLabel>().Where(x => x.IsVisible).Select(x => x.Text).ToArray();
            Assert.Contains("Level: 60", panel);
            Assert.Contains("Type: World Boss", panel);
            Assert.Contains("Fire Affinity", panel);
            Assert.Contains("Dragon Lair", panel);
        }

        [Fact]
        public void AtlasSearchesFilterIgnoringCaseAndSortByNameAndItemDropsListTheirMonstersBossesFirst()
        {
            game.AtlasBox.Visible = true;
            DXTextBox[] boxes = All(game.AtlasBox).OfType<DXTextBox>().ToArray();

            // boxes[0] is the monster search and boxes[1] the item search, by their order in the
            // tree. The upper-case "KING" still matches.
            Search(boxes[0], "KING");
            Assert.Equal(new[] { "Oma King", "Zuma King" }, Texts(Rows(game.AtlasBox, "MonsterRow")));
            Search(boxes[0], "ghost");
            Assert.Empty(Rows(game.AtlasBox, "MonsterRow"));
            Assert.Contains(All(game.AtlasBox).OfType<DXLabel>(), x => x.Text == "No monster found: ghost");

            Search(boxes[1], "blade");
            // Item rows show the name, then rarity and type. The drop rows list every monster that
            // drops a matching item, with Ancient Dragon first.
            Assert.Equal(new[] { "Dragon Blade|Legendary Weapon", "Frost Blade|Heroic Weapon" }, Texts(Rows(game.AtlasBox, "ItemAtlasRow")));
            Assert.Equal(new[] { "Ancient Dragon|Dragon Lair|Base: 1%|Real: 1.3%|x1|Full Drop", "Oma King|Serpent Valley|Base: 0.33%|Real: 0.42%|x1|Full Drop", "Zuma King|Zuma Temple|Base: 0.20%|Real: 0.25%|x1|Full Drop" },
                Texts(Rows(game.AtlasBox, "ItemDropLocationRow")));

            // With the player's DropRate at 0, the Real label stays visible but empty. That is the
            // empty slot between "Base: 1%" and "x1".
            game.User.Stats[Stat.DropRate] = 0;
            Search(boxes[1], "blade");
            Assert.Equal("Ancient Dragon|Dragon Lair|Base: 1%||x1|Full Drop", Texts(Rows(game.AtlasBox, "ItemDropLocationRow"))[0]);
        }

        [Fact]
        public void DoubleClickingAnAtlasMonsterOpensItsDropsByItemNameWithTheRealChance()
        {
            game.AtlasBox.Visible = true;
            // Zuma King sorts last by name, so it is the last visible row in tree order.
            DXControl zuma = Rows(game.AtlasBox, "MonsterRow").Last();
            zuma.OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));

            Assert.True(game.MonsterDropItemsBox.IsVisible);
            Assert.Equal("Drops from: Zuma King", game.MonsterDropItemsBox.TitleLabel.Text);
            // Rows go by item name. Each real chance is the base times 1.25 from the +25% bonus,
            // for example 0.20% × 1.25 = 0.25% and 5% × 1.25 = 6.25%.
            Assert.Equal(new[] { "Dragon Blade|1|Base: 0.20%|(You DropRate:+25%)|Real: 0.25%|Full Drop", "Dragon Scale|3|Base: 5%|(You DropRate:+25%)|Real: 6.25%|Full Drop", "Rune of Speed|1|Base: 1%|(You DropRate:+25%)|Real: 1.25%|Part Drop" },
                Texts(Rows(game.MonsterDropItemsBox, "MonsterDropItemRow")));

            // With Stat.Drops at 0, both the bonus label and the Real label are hidden, so they
            // leave no slots at all.
            game.User.Stats[Stat.Drops] = 0;
            zuma.OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.Equal("Dragon Blade|1|Base: 0.20%|Full Drop", Texts(Rows(game.MonsterDropItemsBox, "MonsterDropItemRow"))[0]);
        }

        [Fact]
        public void CodexMenuButtonAsksTheServerAndShowsEntriesInProgressFirstWithTotals()
        {
            MenuButton("Codex").InvokeMouseClick();
            Pump(() => game.CodexBox.Entries.Count > 0);

            Assert.Equal("3 / 9", game.CodexBox.CompletedValueLabel.Text);
            Assert.Equal("MaxHP +10, AC +1, Accuracy +1", game.CodexBox.BonusValueLabel.Text);
            // The six unfinished entries come first, sorted by name, then the three completed
            // ones, also by name.
            Assert.Equal(new[] { "Dragonslayer", "Mage Bane", "Pig Chaser", "Temple Raider", "Web Cutter", "Yeti Slayer", "Bone Breaker", "Coop Cleaner", "Oma Hunter" }, game.CodexBox.FilteredEntries.Select(x => x.Name));
            // Keeps every sixth visible row, indexes 0 and 6, which gives the first unfinished
            // entry and the first completed one.
            Assert.Equal(new[] { "Dragonslayer [Ancient Dragon]|0 / 1|ExperienceRate +10%|WORK", "Bone Breaker [Skeleton Captain]|30 / 30|AC +1|DONE" }, Texts(All(game.CodexBox).OfType<CodexRow>().Where(x => x.Visible)).Where((x, i) => i % 6 == 0));
        }

        [Fact]
        public void CodexFiltersByCompletionAndRefreshShowsNewKills()
        {
            game.CodexBox.Visible = true;
            Pump(() => game.CodexBox.Entries.Count > 0);

            game.CodexBox.CompletedButton.InvokeMouseClick();
            Assert.Equal(new[] { "Bone Breaker", "Coop Cleaner", "Oma Hunter" }, game.CodexBox.FilteredEntries.Select(x => x.Name));
            game.CodexBox.InProgressButton.InvokeMouseClick();
            Assert.Equal(6, game.CodexBox.FilteredEntries.Count);
            Assert.DoesNotContain(game.CodexBox.FilteredEntries, x => x.Completed);

            // The command is queued before the refresh. The wait is on the completed total moving
            // from 3 / 9 to 4 / 9.
            SEnvir.CommandQueue.Enqueue("slay 6");
            game.CodexBox.RefreshButton.InvokeMouseClick();
            Pump(() => game.CodexBox.CompletedValueLabel.Text == "4 / 9");
            // The in-progress filter stays selected across the refresh, so the newly finished
            // Dragonslayer drops out of it.
            Assert.DoesNotContain(game.CodexBox.FilteredEntries, x => x.Name == "Dragonslayer");
            game.CodexBox.AllButton.InvokeMouseClick();
            Assert.Equal(9, game.CodexBox.FilteredEntries.Count);
        }

        [Fact]
        public void BossTrackerSplitsTheServersMonstersIntoFourTabsAliveFirstThenByName()
        {
            MenuButton("Boss Tracker").InvokeMouseClick();
            Pump(() => game.BossTrackerBox.Entries.Count > 0);

            // Each tab is keyed by its button label and holds only its own rows. Within a tab,
            // alive monsters come first, and each group is sorted by name.
            Dictionary<string, string[]> tabs = All(game.BossTrackerBox).OfType<DXTab>().ToDictionary(x => x.TabButton.Label.Text, x => Texts(Rows(x, "BossTrackerRow")));
            Assert.Equal(new[] { "Oma King|Serpent Valley|ALIVE", "Zuma King|Zuma Temple|DEAD" }, tabs["Bosses"]);
            Assert.Equal(new[] { "Red Moon Spider|Serpent Valley|ALIVE", "Skeleton Captain|Zuma Temple|ALIVE", "Bone Lord|Zuma Temple|DEAD" }, tabs["Sub Bosses"]);
            Assert.Equal(new[] { "Ancient Dragon|Dragon Lair|ALIVE", "Storm Titan|Dragon Lair|ALIVE", "Evil Snake|Dragon Lair|DEAD" }, tabs["World Bosses"]);
            Assert.Equal(new[] { "Cursed Mage|Zuma Temple|ALIVE", "Golden Pig|Bichon Province|ALIVE" }, tabs["Special Mobs"]);

            SEnvir.CommandQueue.Enqueue("respawn 5");
            SEnvir.CommandQueue.Enqueue("slay 25");
            // Hiding and showing the tracker again makes it load the server state anew, which the
            // Pump below waits for.
            game.BossTrackerBox.Visible = false;
            game.BossTrackerBox.Visible = true;
            Pump(() => game.BossTrackerBox.Entries.Any(x => x.Name == "Oma King" && !x.Alive));
            // The first two rows in tree order belong to the Bosses tab, so Zuma King, now alive,
            // comes above the dead Oma King.
            Assert.Equal(new[] { "Zuma King|Zuma Temple|ALIVE", "Oma King|Serpent Valley|DEAD" }, Texts(Rows(game.BossTrackerBox, "BossTrackerRow").Take(2)));
        }
    }
}
