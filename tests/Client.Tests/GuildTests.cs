/*
 * Tests the guild shop, help, master and student, teleport scroll, big map and announcement
 * windows. Each test starts from a session in SEnvir mode, and the constructor waits until the
 * guild box holds a guild. Tests fire clicks straight at controls, confirm the message box a click
 * opened, then pump until the client shows the server's reply. Some tests change SEnvir.Player
 * directly so that the server refuses the next request. The Settings collection keeps these tests
 * from running in parallel with others that share Config.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Envir.Translations;
using Client.Scenes;
using Client.Scenes.Views;
using Library;
using Library.SystemModels;
using Server;

namespace Client.Tests
{
    /// <summary>The guild shop, help, master/student, teleport scroll, big map and announcement windows against the server stand-in, over a real connection.</summary>
    [Collection("Settings")]
    public class GuildTests : GameSession
    {
        private GameScene Game => GameScene.Game;

        /// <summary>
        /// Passes a ready condition to the base constructor, so no test starts before the guild
        /// data has arrived.
        /// </summary>
        public GuildTests() : base(() => GameScene.Game?.GuildBox.Guild != null) { }

        /// <summary>
        /// Calls the handler directly with one click at (0, 0), so the control's position and hit
        /// testing play no part.
        /// </summary>
        private static void Click(DXControl control, MouseButtons button = MouseButtons.Left) => control.OnMouseClick(new MouseEventArgs(button, 1, 0, 0, 0));
        /// <summary>
        /// First throws if no button carries that label.
        /// </summary>
        private static DXButton Button(DXControl parent, string text) => parent.Controls.OfType<DXButton>().First(x => x.Label.Text == text);
        /// <summary>
        /// Takes the newest child of type T that is not disposed, such as the confirmation box the
        /// last click opened.
        /// </summary>
        private T Last<T>() where T : DXControl => Game.Controls.OfType<T>().Last(x => !x.IsDisposed);

        [Fact]
        public void GuildShopBuysFromGuildFundsAndTheStandInRefusesWhatTheFundsNoLongerCover()
        {
            GuildShopRow potion = Game.GuildBox.ShopRows[0], ruby = Game.GuildBox.ShopRows[1], boost = Game.GuildBox.ShopRows[2];
            // In the starting state the potion and the boost can be bought, but the ruby can't.
            Assert.Equal(("Healing Potion x50", true, false, "Experience Boost Lv 0/5", true), (potion.NameLabel.Text, potion.BuyButton.Enabled, ruby.BuyButton.Enabled, boost.NameLabel.Text, boost.BuyButton.Enabled));

            Click(boost.BuyButton);
            Click(Last<DXMessageBox>().YesButton);
            // Waiting for the funds figure is how the test knows the server's reply has arrived.
            Pump(() => Game.GuildBox.Guild.GuildFunds == 200000);
            Assert.Equal(("Experience Boost Lv 1/5", false), (boost.NameLabel.Text, boost.BuyButton.Enabled));

            // The first empty slot is taken before buying; the test expects the bought potions to
            // land there.
            int slot = Array.IndexOf(Game.Inventory, null);
            Click(potion.BuyButton);
            Click(Last<DXMessageBox>().YesButton);
            Pump(() => Game.Inventory[slot] != null);
            // Funds fall from 200000 to 190000, so fifty potions cost 10000.
            Assert.Equal(("Healing Potion", 50L, 190000L), (Game.Inventory[slot].Info.ItemName, Game.Inventory[slot].Count, Game.GuildBox.Guild.GuildFunds));
            slot = Array.IndexOf(Game.Inventory, null);

            // Funds are cut on the server side only, to 5000, which is below the 10000 price; the
            // client learns the new figure only from the server's reply.
            SEnvir.Player.Guild.GuildFunds = 5000;
            Click(potion.BuyButton);
            Click(Last<DXMessageBox>().YesButton);
            Pump(() => Game.GuildBox.Guild.GuildFunds == 5000);
            // The refused purchase leaves the recorded slot empty, and the potion row turns off
            // its button.
            Assert.Equal((false, null), (potion.BuyButton.Enabled, Game.Inventory[slot]));
        }

        [Fact]
        public void ShopRowsHideWithoutInfoAndNeedLevelContributionFundsAndRoomBelowTheBoostMaximum()
        {
            GuildShopRow row = new GuildShopRow();
            GuildBoostInfo boost = Globals.GuildBoostInfoList.Binding[0];
            // UserIndex 1 matches the one member, whose contribution is 5000, at guild level 5
            // with 2000000 funds.
            ClientGuildInfo guild = new ClientGuildInfo { UserIndex = 1, GuildLevel = 5, GuildFunds = 2000000, Members = { new ClientGuildMemberInfo { Index = 1, TotalContribution = 5000 } } };
            row.Bind(3, null, boost, guild, true);
            Assert.True(row.BuyButton.Enabled);
            // Only the last argument changes here, and it alone turns the button off.
            row.Bind(3, null, boost, guild, false);
            Assert.False(row.BuyButton.Enabled);
            // A recorded upgrade at level 5 puts the boost at its maximum, so the button reads Max
            // and is disabled.
            guild.ShopUpgrades.Add(new ClientGuildShopUpgradeInfo { BoostIndex = boost.Index, Level = 5 });
            row.Bind(3, null, boost, guild, true);
            Assert.Equal(("Max", false), (row.BuyButton.Label.Text, row.BuyButton.Enabled));
            // No member has index 2, so the user has no contribution entry and the item row can't
            // be bought.
            guild.UserIndex = 2;
            row.Bind(1, Globals.GuildShopItemInfoList.Binding[0], null, guild, true);
            Assert.False(row.BuyButton.Enabled);
            // With neither an item nor a boost, the row hides and clears its icon and name.
            row.Bind(1, null, null, guild, true);
            Assert.Equal((false, null, ""), (row.Visible, row.IconCell.Item, row.NameLabel.Text));
        }

        [Fact]
        public void HelpShowsOnePageAtATimeAndTakesTheNewLanguageWhenOpened()
        {
            HelpDialog help = Game.HelpBox;
            new HelpDialog { Parent = Game, Visible = false }.Dispose(); // hidden before LoadSettings gives it a record
            // The menu holds the three pages in this order.
            Assert.Equal(new[] { "Getting Started", "Crafting", "Horses" }, help.Menu.Items.Keys.Select(x => x.Label.Text));
            Click(help.Menu.Items.Keys.ElementAt(1));
            Assert.Equal(("Crafting", true), (help.Selected.Info.Title, help.Selected.Visible));
            Click(help.Menu.Items.Keys.ElementAt(0));
            // Picking the first page hides the Crafting page, so only one page shows at a time.
            Assert.Equal((1, false), (help.Selected.Info.Order, help.Items[1].Visible));

            help.Visible = Game.GuildBox.Visible = true;
            Game.OnKeyDown(new KeyEventArgs(Keys.Escape));
            // With EscapeCloseAll off, one Escape closes only help; the guild box stays open and
            // the menu box is shown.
            Assert.Equal((true, false, true), (Game.GuildBox.Visible, help.Visible, Game.MenuBox.Visible));
            // Config is shared across the Settings collection, so finally puts the escape setting
            // and the language back even when an assertion fails.
            try
            {
                help.Visible = Config.EscapeCloseAll = true;
                Game.OnKeyDown(new KeyEventArgs(Keys.Escape));
                Assert.Equal((false, false, true), (Game.GuildBox.Visible, help.Visible, Game.MenuBox.Visible));
                Config.Language = "Polish";
                CEnvir.LoadLanguage();
                help.Visible = true;
                // The Polish texts appear only after help is opened again following LoadLanguage.
                Assert.Equal(("Pierwsze kroki", "Kliknij ziemię, aby iść.\nKliknij NPC, aby porozmawiać."), (help.Menu.Items.Keys.First().Label.Text, help.Items[0].TextLabel.Text));
            }
            finally
            {
                Config.EscapeCloseAll = false;
                Config.Language = "English";
                CEnvir.Language = new EnglishMessages();
            }
        }

        /// <summary>
        /// Opens the name prompt from the master box, types the name and checks that it can be
        /// confirmed before sending.
        /// </summary>
        private void Invite(string name)
        {
            Click(Button(Game.MasterBox, "Invite"));
            DXInputWindow window = Last<DXInputWindow>();
            window.ValueTextBox.TextBox.Text = name;
            Assert.True(window.ConfirmButton.Enabled);
            Click(window.ConfirmButton);
        }

        [Fact]
        public void MasterAndStudentFollowTheStandInAndTheWindowClearsWhenBothEnd()
        {
            MasterDialog box = Game.MasterBox;
            // The first checkbox in the master box turns AllowMaster off, and the test waits for
            // both the server and the client to agree.
            Click(box.Controls.OfType<DXCheckBox>().First());
            Pump(() => !SEnvir.Player.AllowMaster && !box.AllowMaster);

            // Of the four names invited, the assertions show only Elder as master and Rookie as
            // student.
            Invite("Nobody");
            Invite("Elder");
            Pump(() => box.Master != null);
            Invite("Sage");
            Invite("Rookie");
            Pump(() => box.Student != null);
            Assert.Equal(("Elder", "Rookie", 1), (box.Master.Name, box.Student.Name, box.StudentCount));

            // The server's start time is moved two hours back, so the duration the client shows
            // reads 2 whole hours.
            SEnvir.Player.MasterSince = DateTime.Now.AddHours(-2);
            // The removal packet is queued directly instead of going through the window.
            CEnvir.Enqueue(new Library.Network.ClientPackets.StudentRemove());
            Pump(() => box.Student == null);
            Assert.Equal(("Elder", 2), (box.Master.Name, (int)box.MasterDuration.TotalHours));
            CEnvir.Enqueue(new Library.Network.ClientPackets.MasterRemove());
            Pump(() => box.Master == null);
            // Once both links have ended, the duration and the experience are back to zero.
            Assert.Equal((TimeSpan.Zero, 0M), (box.MasterDuration, box.Experience));
        }

        [Fact]
        public void TeleportScrollListsRoutesRefusesTooHighOnesAndIsUsedUpOnlyByATeleport()
        {
            // Finds the scroll by its effect rather than by its slot.
            int scroll = Array.FindIndex(Game.Inventory, x => x?.Info?.ItemEffect == ItemEffect.UniversalTeleport);
            Click(Game.InventoryBox.Grid.Grid[scroll], MouseButtons.Right);
            Pump(() => Game.UniversalTeleportBox.Visible);
            DXListBox list = Game.UniversalTeleportBox.Controls.OfType<DXListBox>().First();
            Assert.Equal(new[] { "Serpent Valley   (Recommended: Lv 10 / R0)", "Zuma Temple   (Required: Lv 40 / R0 · Recommended: Lv 45 / R1)", "Dragon Lair   (Required: Lv 60 / R1)" }, list.Items.Select(x => x.Label.Text));

            list.SelectedItem = list.Items.ElementAt(1);
            Click(Button(Game.UniversalTeleportBox, "Teleport"));
            // Zuma Temple requires level 40; the server records the scroll slot, and a single chat
            // line appears.
            Pump(() => SEnvir.Player.TeleportScrollSlot == scroll && Game.ChatBox.Controls.Count == 1);
            // The refused teleport leaves the map at 1 and the scroll count at 2.
            Assert.Equal((1, 2L), (Game.CurrentMap.Index, Game.Inventory[scroll].Count));

            Click(Game.InventoryBox.Grid.Grid[scroll], MouseButtons.Right);
            Pump(() => Game.UniversalTeleportBox.Visible);
            list.SelectedItem = list.Items.First();
            Click(Button(Game.UniversalTeleportBox, "Teleport"));
            Pump(() => Game.CurrentMap.Index == 2 && Game.MapControl.Objects.Count == 2);
            // The allowed route moves the player to map 2, uses up one scroll and renames the big
            // map.
            Assert.Equal((1L, "Serpent Valley", 2), (Game.Inventory[scroll].Count, Game.BigMapBox.Text, SEnvir.Player.MapIndex));
            Assert.Equal(new[] { "Valley Trader", "Valley Porter" }, Game.MapControl.Objects.Select(x => x.Name));
            Rectangle trader = Game.MapControl.CellArea(Game.MapControl.Objects[0].CurrentLocation);
            // The click goes to the centre of the trader's cell, so it lands on that object.
            Game.MapControl.OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, trader.X + trader.Width / 2, trader.Y + trader.Height / 2, 0));
            Pump(() => Game.MaterialExchangeBox.Visible);

            Game.UniversalTeleportBox.SetEntries(null);
            // A null route list leaves one placeholder row and disables Teleport.
            Assert.Equal(("No routes are available for this character.", false), (list.Items.Single().Label.Text, Button(Game.UniversalTeleportBox, "Teleport").Enabled));
        }

        [Fact]
        public void BigMapListsTheMapsNPCsUnderTheirCategoriesAndRingsTheSelectedOne()
        {
            BigMapDialog map = Game.BigMapBox;
            // Each category header comes first, followed by the NPCs under it.
            Assert.Equal("Shop,Merchant Ivo,Tailor Mira,Crafting,Blacksmith Goran,Jeweller Ada,Service,Master Chen,Rune Keeper,Scrapper Lena,Stable Boy Tom,Teleport,Gatekeeper Rin",
                string.Join(",", map.Rows.Select(x => x.DisplayText)));
            BigMapListRow rin = map.Rows.Last();
            Click(rin);
            Assert.True(rin.Selected && map.Marker.Visible && !map.Rows[1].Selected);
            // Integer arithmetic gives (100*300/200 - 7, 120*300/200 - 7) = (143, 173).
            Assert.Equal(new Point(100 * 300 / 200 - 7, 120 * 300 / 200 - 7), map.Marker.Location);
            // A null map empties the list and hides the marker.
            map.SetMap(null);
            Assert.Empty(map.Rows);
            Assert.False(map.Marker.Visible);
        }

        [Fact]
        public void AnAnnouncementTypedAtTheStandInShowsAcrossTheScene()
        {
            // A bare announce runs first; afterwards the chat box holds exactly one control.
            Commands.Run("announce");
            Commands.Run("announce Server restart in 5 minutes");
            Pump(() => Game.AnnouncementBox.Visible);
            Assert.Equal("Server restart in 5 minutes", Game.AnnouncementText.Text);
            Assert.Single(Game.ChatBox.Controls);
        }
    }
}
