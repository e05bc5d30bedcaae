/*
 * Drives the anti-bot, jail, milestone, tower HUD and dungeon finder windows in a live session.
 * Console lines queued on SEnvir.CommandQueue make the server push packets, and Pump spins the
 * scene until a window reacts. Other tests call window methods such as ShowPrompt, StartCountdown
 * and ShowOffer, or the server player's anti-bot methods, directly. Where timing matters, they set
 * CEnvir.Now themselves.
 */
using System.Drawing;
using Client.Controls;
using Client.Envir;
using Client.Scenes;
using Client.Scenes.Views;
using Library;
using Server;
using S = Library.Network.ServerPackets;

namespace Client.Tests
{
    /// <summary>The anti-bot, jail, milestone, tower and dungeon finder windows joined to a running server stand-in: its console commands push, the windows answer.</summary>
    [Collection("Settings")]
    public class EventTests : GameSession
    {
        private GameScene Game => GameScene.Game;

        /// <summary>
        /// Waits for the game scene before any test reads Game.
        /// </summary>
        public EventTests() => Pump(() => GameScene.Game != null);

        /// <summary>
        /// Hides the base Pump, so every wait in this class passes DXControl.ProcessScene to it.
        /// </summary>
        private static void Pump(Func<bool> done) => GameSession.Pump(done, DXControl.ProcessScene);

        private static void Command(string line, Func<bool> done)
        {
            SEnvir.CommandQueue.Enqueue(line);
            Pump(done);
        }

        /// <summary>
        /// Reads only direct child labels, not nested ones.
        /// </summary>
        private static IEnumerable<string> Texts(DXControl control) => control.Controls.OfType<DXLabel>().Select(x => x.Text);

        private static void Click(DXControl window, string label) => window.Controls.OfType<DXButton>().First(x => x.Label.Text == label).InvokeMouseClick();

        private void TypeAntiBot(string code)
        {
            // Clicks one pad button per digit, then submit.
            foreach (char digit in code) Click(Game.AntiBotBox, digit.ToString());
            Click(Game.AntiBotBox, CEnvir.Language.AntiBotSubmit);
        }

        [Fact]
        public void AntiBotPromptRefusesAWrongCodeAndPassesTheRightOne()
        {
            Command("antibot", () => Game.AntiBotBox.Visible);
            // Chooses a code sure to differ from the real one: 2222 if the real code is 1111,
            // otherwise 1111.
            TypeAntiBot(SEnvir.Player.AntiBotCode == "1111" ? "2222" : "1111");
            Pump(() => Texts(Game.AntiBotBox).Contains("Wrong code."));

            // A fresh challenge clears the error text, and the wait uses that as its signal.
            Command("antibot", () => !Texts(Game.AntiBotBox).Contains("Wrong code."));
            TypeAntiBot(SEnvir.Player.AntiBotCode);
            Pump(() => Texts(Game.AntiBotBox).Contains(CEnvir.Language.AntiBotTestPassed));
            // A passed check clears the server's code.
            Assert.Null(SEnvir.Player.AntiBotCode);
        }

        [Fact]
        public void TowerStepsUpdateTheHudAndTheDungeonFinderListsRaidsCountingDown()
        {
            Command("tower", () => Game.TowerHudBox.Visible);
            Assert.Contains("Mobs: 12 / 12", Texts(Game.TowerHudBox));
            // Three more tower steps start the countdown to the next floor. XP is shown with a
            // thousands separator.
            for (int i = 0; i < 3; i++) SEnvir.CommandQueue.Enqueue("tower");
            Pump(() => Texts(Game.TowerHudBox).Any(x => x.StartsWith("Next floor: 00:0")));
            Assert.Contains("XP: 3,000", Texts(Game.TowerHudBox));

            Game.DungeonFinderBox.Visible = true;
            Pump(() => Game.DungeonFinderBox.Rows.Count == 3);
            TowerRaidRow tower = Game.DungeonFinderBox.Rows[0], crypt = Game.DungeonFinderBox.Rows[2];
            Assert.Equal("Runs: 1 | Players: 1", tower.RunLabel.Text);
            // The timer text depends on whether the raid is open. An open raid shows the time to
            // closing plus the map, and a closed one the time to the next opening.
            Assert.Matches(tower.Info.IsOpen ? @"^Closes in: 00:\d\d:\d\d \| Hades Gate$" : @"^Next in: 00:\d\d:\d\d$", tower.TimerLabel.Text);
            Assert.Equal(("GROUP", "Lv 20+ | 2-5 players", "No automatic opening"), (crypt.TypeLabel.Text, crypt.RequirementLabel.Text, crypt.TimerLabel.Text));

            // Nine further steps, thirteen in all, finish the tower and hide the HUD.
            for (int i = 0; i < 9; i++) SEnvir.CommandQueue.Enqueue("tower");
            Pump(() => !Game.TowerHudBox.Visible);
        }

        [Fact]
        public void JailNoticeStartsTheCountdownAndReleaseStopsIt()
        {
            Command("jail 120", () => Game.JailBox.Visible);
            // Either text is accepted, in case a second passes before the check.
            Assert.Contains(Texts(Game.JailBox), x => x == "00:02:00" || x == "00:01:59");
            Command("release", () => !Game.JailBox.Visible);
        }

        [Fact]
        public void MilestoneOfferIsChosenAppliedAndAnnounced()
        {
            Command("milestone", () => Game.LevelMilestoneBox.Visible);
            Click(Game.LevelMilestoneBox, "+50 Health");
            Pump(() => !Game.LevelMilestoneBox.Visible);
            Pump(() => Game.MilestoneAchievedBox.Visible);
            // The chosen +50 Health lands on the server's level 10 player. Chat gets the choice
            // line before the achievement line.
            Assert.Equal((10, 50), (SEnvir.Player.Level, SEnvir.Player.Stats[Stat.MaxHP]));
            Assert.Equal(new[] { "Level 10 milestone: +50 Health.", "Milestone achieved: Level 10" }, Texts(Game.ChatBox));
        }

        [Fact]
        public void CaptchaShowsOnlyABufferOfFourBytesAPixel()
        {
            DXControl captcha = Game.AntiBotBox.Controls.First(x => x.GetType().Name == "AntiBotCaptchaControl");
            // Two pixels at four bytes each. Bytes 10, 20, 30, 255 are read as blue, green, red,
            // alpha, giving ARGB 255, 30, 20, 10.
            byte[] pixels = { 10, 20, 30, 255, 40, 50, 60, 255 };
            Game.AntiBotBox.ShowPrompt(1, pixels, 2, 1, 60);
            captcha.Draw();
            Assert.Equal(Color.FromArgb(255, 30, 20, 10), captcha.ControlTexture.Bitmap.GetPixel(0, 0));

            // A 2 × 2 image needs 16 bytes but only 8 are given, so no valid texture results.
            Game.AntiBotBox.ShowPrompt(2, pixels, 2, 2, 60);
            captcha.Draw();
            Assert.False(captcha.TextureValid);
        }

        [Fact]
        public void AntiBotAnswersAreUsedUpAndRefusedLate()
        {
            SEnvir.Player.NewAntiBotChallenge(60);
            string code = SEnvir.Player.AntiBotCode;
            Assert.Equal("No such check.", SEnvir.Player.CheckAntiBot(SEnvir.Player.AntiBotChallengeId + 1, code).Message);
            // After one check with a wrong id, the challenge is used up, so even the right id is
            // refused.
            Assert.Equal("No such check.", SEnvir.Player.CheckAntiBot(SEnvir.Player.AntiBotChallengeId, code).Message);
            // A challenge made with -1 has already expired when it is checked.
            SEnvir.Player.NewAntiBotChallenge(-1);
            Assert.Equal("Too late.", SEnvir.Player.CheckAntiBot(SEnvir.Player.AntiBotChallengeId, SEnvir.Player.AntiBotCode).Message);
        }

        [Fact]
        public void JailCountdownShowsTotalHoursAndHidesAtTheEnd()
        {
            CEnvir.Now = DateTime.Now;
            // 93903 seconds is 26 hours, 5 minutes and 3 seconds (93600 + 300 + 3). The hours run
            // past 24 instead of rolling into days.
            Game.JailBox.StartCountdown(93903);
            Assert.Contains("26:05:03", Texts(Game.JailBox));
            CEnvir.Now = CEnvir.Now.AddSeconds(93903);
            Game.JailBox.Process();
            // Once the full time has passed, the box hides and shows 00:00:00. A negative time
            // hides it at once.
            Assert.Equal((false, true), (Game.JailBox.Visible, Texts(Game.JailBox).Contains("00:00:00")));
            Game.JailBox.StartCountdown(-5);
            Assert.False(Game.JailBox.Visible);
        }

        [Fact]
        public void MilestoneOfferTakesOnePickAndTheServerRefusesAnOfferItDidNotMake()
        {
            Game.LevelMilestoneBox.ShowOffer(new S.LevelMilestoneOffer { Level = 20, Option0 = "A" });
            // Only Option0 is given, and every direct label is empty.
            Assert.All(Texts(Game.LevelMilestoneBox), x => Assert.Equal("", x));
            Click(Game.LevelMilestoneBox, "A");
            // After one pick every visible button is disabled, so a second pick can't be sent.
            Assert.All(Game.LevelMilestoneBox.Controls.OfType<DXButton>().Where(x => x.Visible), x => Assert.False(x.Enabled));
            Pump(() => !Game.LevelMilestoneBox.Visible);
            // The server never made this offer and refuses it, so MaxHP stays at 0.
            Assert.Equal(new[] { "There is no milestone choice 0 to make at level 20." }, Texts(Game.ChatBox));
            Assert.Equal(0, SEnvir.Player.Stats[Stat.MaxHP]);
        }
    }
}
