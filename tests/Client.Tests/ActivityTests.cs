using System.Drawing;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Scenes;
using Client.Scenes.Views;
using Library;
using Server;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;
using static Client.Tests.GameSession;

namespace Client.Tests
{
    /// <summary>The client in the game against the server stand-in, for the activity, hunt analyzer, event calendar, PvP event and daily reward windows.</summary>
    public sealed class ActivitySession : GameSession
    {
        /// <summary>
        /// GameScene.Game may still be null here; the ?. together with == true turns that case into
        /// false.
        /// </summary>
        public ActivitySession() : base(() => GameScene.Game?.DailyRewardBox.Visible == true) { }

        public override void Dispose()
        {
            SEnvir.Stop();
            Wait(() => CEnvir.Connection == null); // the stand-in's loop has ended
            base.Dispose();
        }
    }

    [Collection("Settings")]
    public class ActivityTests : IClassFixture<ActivitySession>
    {
        private static GameScene Game => GameScene.Game;
        private static PlayerState Player => SEnvir.Player;

        /// <summary>
        /// xUnit builds a new instance for each [Fact] while sharing the one session, so this runs
        /// before every test and hides any window a previous test left open.
        /// </summary>
        public ActivityTests(ActivitySession session)
        {
            foreach (DXWindow window in new DXWindow[] { Game.ActivityBox, Game.HuntAnalyzerBox, Game.EventCalendarBox, Game.PvpEventBox, Game.DailyRewardBox })
                window.Visible = false;
        }

        /// <summary>
        /// Pumps for a fixed 300 ms rather than until a condition holds; it is used where a test
        /// checks that something did not happen, such as a refused claim, so there is no state to
        /// wait for.
        /// </summary>
        private static void Settle()
        {
            DateTime end = DateTime.Now.AddMilliseconds(300);
            Pump(() => DateTime.Now > end);
        }

        /// <summary>
        /// Depth-first, each parent before its children, so the results follow the tree order; the
        /// order checks at the end of the sort test rely on this.
        /// </summary>
        private static IEnumerable<T> All<T>(DXControl root) where T : DXControl
        {
            foreach (DXControl c in root.Controls.ToList())
            {
                if (c is T t) yield return t;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        /// <summary>
        /// First throws when no visible button has this label, so a missing button fails the test
        /// at once instead of through a Pump timeout.
        /// </summary>
        private static DXButton Button(DXControl root, string text) => All<DXButton>(root).First(x => x.IsVisible && x.Label.Text == text);

        /// <summary>
        /// Clicks the centre of the control: a DisplayArea at (100, 40) with size 80x24 gives the
        /// point (140, 52), sent as a left mouse down and then up.
        /// </summary>
        private static void Click(DXControl control)
        {
            Point p = new Point(control.DisplayArea.X + control.Size.Width / 2, control.DisplayArea.Y + control.Size.Height / 2);
            DXControl.DoMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            DXControl.DoMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        private static void Show(DXWindow window)
        {
            window.Visible = true;
            window.BringToFront();
        }

        [Fact]
        public void ActivitiesClaimAndSeasonPassGoThroughTheStandIn()
        {
            Click(Button(Game.MenuBox, "Activities"));
            ActivityRow Row(string name) => All<ActivityRow>(Game.ActivityBox).FirstOrDefault(x => x.Info?.Description == name);
            Pump(() => Row("Hunt hens") != null);
            // This row's Claim button is disabled, so the click changes nothing; only the Hunt
            // hens claim produces the label that the next Pump waits for.
            Click(Button(Row("Slay monsters"), "Claim"));
            Click(Button(Row("Hunt hens"), "Claim"));
            Pump(() => All<DXLabel>(Game.ActivityBox).Any(x => x.Text.StartsWith("Reward claimed: 5,000 Gold")));
            Assert.True(Row("Hunt hens").Info.Claimed);
            CEnvir.Enqueue(new C.ActivityClaim { Index = 2 }); // disabled on the row, and the stand-in refuses it too
            Pump(() => All<DXLabel>(Game.ActivityBox).Any(x => x.Text.StartsWith("Slay monsters: not finished yet (")));
            Assert.Equal(280, Player.SeasonPoints);

            Click(Button(Game.ActivityBox, "Season Pass"));
            Click(Button(Game.ActivityBox, "Catch up +150"));
            SeasonRewardRow Season(int index) => All<SeasonRewardRow>(Game.ActivityBox).FirstOrDefault(x => x.Info?.Index == index);
            Pump(() => Season(4)?.Info.Unlocked == true);
            // 280 points plus the 150 from the catch-up button gives 430, which unlocks season
            // reward 4.
            Assert.Equal(430, Player.SeasonPoints);
            Click(Button(Season(2), "Claim"));
            Click(Button(Season(4), "Claim"));
            Pump(() => Season(4).Info.Claimed);
            Assert.False(Player.SeasonRewards[1].Claimed); // premium track without premium
        }

        [Fact]
        public void HuntAnalyzerCountsWhatTheStandInReportsOnlyWhileRunning()
        {
            Show(Game.ActivityBox);
            Click(Button(Game.ActivityBox, "Analyzer"));
            HuntAnalyzerDialog box = Game.HuntAnalyzerBox;
            Assert.True(box.Visible);
            Click(Button(box, "START"));
            Pump(() => Player.HuntAnalyzerEnabled);
            SEnvir.CommandQueue.Enqueue("kill 3 2");
            Pump(() => box.KillCount == 2);
            Assert.Equal((500L, 2L, 2L, 4600L), (box.ExperienceGained, box.IntegralGained, box.TimedKillCount, box.TotalTtkMilliseconds));

            Click(Button(box, "STOP"));
            Pump(() => !Player.HuntAnalyzerEnabled);
            // Sent after the analyzer is stopped; Settle then gives it time to arrive, and the
            // kill count must stay at 2.
            SEnvir.CommandQueue.Enqueue("kill 1");
            Settle();
            Assert.Equal(2, box.KillCount);
            Click(Button(box, "RESET"));
            // Asserted straight after the click with no Pump, so the reset has to happen inside
            // the client, without a round trip to the server.
            Assert.Equal((0L, 0L), (box.KillCount, box.ExperienceGained));
        }

        [Fact]
        public void EventCalendarShowsTheStandInsWeekAndToday()
        {
            Click(Button(Game.MenuBox, "Event Calendar"));
            Pump(() => All<EventCalendarRow>(Game.EventCalendarBox).Any(x => x.Info != null));
            List<EventCalendarRow> rows = All<EventCalendarRow>(Game.EventCalendarBox).Where(x => x.Info != null).ToList();
            Assert.Contains(rows, x => x.Info.NameEnglish == "Gold Rush" && x.Controls.OfType<DXLabel>().Any(l => l.Text == "ACTIVE"));
            // Rows without a day heading belong to today, so their Day must equal today's
            // DayOfWeek as an int, with Sunday as 0.
            Assert.All(rows.Where(x => !x.ShowDay), x => Assert.Equal((int)DateTime.Now.DayOfWeek, x.Info.Day));
            Assert.Equal("Castle Siege", rows.First(x => x.ShowDay).Info.NameEnglish);
            Assert.Contains(All<DXLabel>(Game.EventCalendarBox), x => x.Text.StartsWith("ACTIVE: "));
        }

        [Fact]
        public void PvpEventSubscribesJoinsOnlyWhileRegistrationIsOpenAndLeaves()
        {
            Click(Button(Game.MenuBox, "PvP Event"));
            // Opening the window alone subscribes the player; hiding it at the end must
            // unsubscribe him.
            Pump(() => Player.PvpSubscribed);
            Settle();
            DXButton join = Button(Game.PvpEventBox, "Join");
            Click(join);
            CEnvir.Enqueue(new C.PvpEventJoin()); // the stand-in refuses it too while registration is closed
            Settle();
            Assert.False(join.Enabled);
            Assert.Empty(Player.PvpPlayers);
            SEnvir.CommandQueue.Enqueue("pvp open ffa 5");
            Pump(() => join.Enabled);
            Click(join);
            // Relies on the character keeping the Settings default name, Hero.
            Pump(() => Player.PvpPlayers.Contains("Hero"));
            SEnvir.CommandQueue.Enqueue("pvp start");
            SEnvir.CommandQueue.Enqueue("pvp out Ava");
            // After one other player is knocked out, the list shows the remaining leader with one
            // kill and still alive.
            Pump(() => All<DXListBoxItem>(Game.PvpEventBox).Any(x => x.Label.Text == "#1 Borys K:1 [ALIVE]"));
            Click(Button(Game.PvpEventBox, "Leave"));
            Pump(() => Player.PvpOut.Contains("Hero"));

            Game.PvpEventBox.Visible = false;
            Pump(() => !Player.PvpSubscribed);
        }

        [Fact]
        public void DailyRewardIsPushedPickedUpAndNotTwice()
        {
            SEnvir.CommandQueue.Enqueue("daily 2");
            Pump(() => Game.DailyRewardBox.Visible);
            DXButton pickUp = Button(Game.DailyRewardBox, "Pick up");
            long gold = Player.Gold;
            Click(pickUp);
            Pump(() => !pickUp.Enabled);
            Assert.Equal(gold + 10000, Player.Gold);
            Assert.Equal("Today's reward: day 2 (claimed)", All<DXLabel>(Game.DailyRewardBox).First(x => x.Text.StartsWith("Today")).Text);
            Click(pickUp);
            CEnvir.Enqueue(new C.ClaimDailyReward()); // the stand-in refuses it too once claimed
            Settle();
            Assert.Equal(gold + 10000, Player.Gold);

            SEnvir.CommandQueue.Enqueue("daily 3");
            Pump(() => pickUp.Enabled);
            // The free slot is found before the click, so the assertion checks the exact slot the
            // reward should land in.
            int slot = Array.IndexOf(Game.Inventory, null);
            Click(pickUp);
            Pump(() => Game.Inventory[slot] != null);
            Assert.Equal(("Iron Ore", 10L), (Game.Inventory[slot].Info.ItemName, Game.Inventory[slot].Count));
        }

        [Fact]
        public void ActivitiesSortUnclaimedThenDoneThenIndexAndOtherByType()
        {
            ClientActivityInfo A(int index, ActivityType type, bool completed, bool claimed) => new ClientActivityInfo { Index = index, ActivityType = type, Completed = completed, Claimed = claimed, RequiredAmount = 1 };
            Game.ActivityBox.SetInformation(new S.ActivityList
            {
                Activities = new List<ClientActivityInfo>
                {
                    A(1, ActivityType.Daily, true, true), A(2, ActivityType.Daily, false, false), A(3, ActivityType.Daily, true, false), A(4, ActivityType.Daily, true, false),
                    A(5, ActivityType.Weekly, false, false), A(6, ActivityType.Weekly, true, false), A(7, ActivityType.Event, false, false), A(8, ActivityType.Season, true, false),
                },
                SeasonRewards = new List<ClientActivitySeasonRewardInfo>
                {
                    new ClientActivitySeasonRewardInfo { Index = 1, Level = 0, RequiredPoints = 10 },
                    new ClientActivitySeasonRewardInfo { Index = 2, Level = 2, RequiredPoints = 200, Track = SeasonRewardTrack.Premium },
                    new ClientActivitySeasonRewardInfo { Index = 3, Level = 2, RequiredPoints = 200 },
                    new ClientActivitySeasonRewardInfo { Index = 4, Level = 2, RequiredPoints = 150 },
                    new ClientActivitySeasonRewardInfo { Index = 5, Level = 1, RequiredPoints = 900 },
                },
            });
            // Within each type, completed but unclaimed activities come first (3 and 4 by index),
            // then unfinished ones (2), then claimed ones (1). The types follow in the order
            // Daily, Weekly, Season, Event, which gives 6 and 5, then 8, then 7.
            Assert.Equal(new[] { 3, 4, 2, 1, 6, 5, 8, 7 }, All<ActivityRow>(Game.ActivityBox).Where(x => x.Info != null).Select(x => x.Info.Index));
            // Here the season rows come out by descending index, even though their levels, points
            // and tracks all differ.
            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, All<SeasonRewardRow>(Game.ActivityBox).Where(x => x.Info != null).Select(x => x.Info.Index));
        }

        [Fact]
        public void CalendarStatusIsActiveThenCountdownWithinADayThenUpcomingOrFinished()
        {
            DateTime wednesdayNoon = new DateTime(2024, 5, 8, 12, 0, 0);
            string Status(DayOfWeek day, double hour, int minutes) => EventCalendarDialog.StatusText(new ClientEventCalendarInfo { Day = (int)day, StartTime = TimeSpan.FromHours(hour), DurationMinutes = minutes }, wednesdayNoon);
            // At Wednesday noon, an event from 11:00 lasting 90 minutes runs until 12:30, so it is
            // active; with 0 minutes it has already ended.
            Assert.Equal("ACTIVE", Status(DayOfWeek.Wednesday, 11, 90));
            Assert.Equal("Finished", Status(DayOfWeek.Wednesday, 11, 0));
            Assert.Equal("In 1h 30m", Status(DayOfWeek.Wednesday, 13.5, 60));
            // Thursday 11:00 is 23 hours away, which is still within a day, so a countdown is
            // shown rather than Upcoming.
            Assert.Equal("In 23h 0m", Status(DayOfWeek.Thursday, 11, 60));
            // Sunday counts as the end of the week, after Wednesday, so it is upcoming, while
            // Monday 20:00 already lies behind and is finished.
            Assert.Equal("Upcoming", Status(DayOfWeek.Sunday, 9, 60));
            Assert.Equal("Finished", Status(DayOfWeek.Monday, 20, 60));
            // Sunday 23:00 plus 180 minutes runs to Monday 02:00, so at Monday 01:00 an event that
            // crosses the week's end still counts as active.
            Assert.Equal("ACTIVE", EventCalendarDialog.StatusText(new ClientEventCalendarInfo { Day = (int)DayOfWeek.Sunday, StartTime = TimeSpan.FromHours(23), DurationMinutes = 180 }, new DateTime(2024, 5, 13, 1, 0, 0)));
        }

        [Fact]
        public void DailyRewardRowsAreClaimedBeforeTodayAvailableTodayAndLockedAfter()
        {
            string[] States() => All<DXLabel>(Game.DailyRewardBox).Select(x => x.Text).Where(x => x == "Claimed" || x == "Available" || x == "Locked").ToArray();
            Show(Game.DailyRewardBox);
            DXButton pickUp = Button(Game.DailyRewardBox, "Pick up");
            Game.DailyRewardBox.ReceiveInfo(new S.DailyRewardInfo { DayIndex = 3 });
            // With day 3 current, days 1 and 2 show as claimed, day 3 as available and days 4 to 7
            // as locked.
            Assert.Equal(new[] { "Claimed", "Claimed", "Available", "Locked", "Locked", "Locked", "Locked" }, States());
            Assert.True(pickUp.Enabled);
            // Day 1 is available, but with only 60 of the required 600 seconds spent outside a
            // safe zone, the button stays disabled.
            Game.DailyRewardBox.ReceiveInfo(new S.DailyRewardInfo { DayIndex = 1, OutsideSafeSeconds = 60, RequiredOutsideSafeSeconds = 600 });
            Assert.Equal("Available", States()[0]);
            Assert.False(pickUp.Enabled);
            Game.DailyRewardBox.ReceiveInfo(new S.DailyRewardInfo { DayIndex = 7, Claimed = true });
            Assert.All(States(), x => Assert.Equal("Claimed", x));
        }

        [Fact]
        public void DailyRewardTakesTheHighestRebirthAndTierRowsAtOrBelowThePlayers()
        {
            Assert.Equal("Dragon's Hoard", Globals.GetDailyReward(7, 4, 0).GetDisplayName(false));
            Assert.Equal(new[] { ("Dragon Scale", 3), ("Fame Token", 5) }, Globals.GetDailyReward(7, 4, 0).Components.Select(x => (x.ItemName, x.Amount)));
            Assert.Equal("Smoczy miecz", Globals.GetDailyReward(7, 13, 2).GetDisplayName(true));
            Assert.Equal(("Iron Ore x10", "Iron Ore"), (Globals.GetDailyReward(3, 1, 0).GetDisplayName(true), Globals.GetDailyReward(3, 1, 0).IconItemName));
            // No reward row exists for day 8, so the lookup returns null.
            Assert.Null(Globals.GetDailyReward(8, 1, 0));
        }
    }
}
