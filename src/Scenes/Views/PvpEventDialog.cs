/*
 * Shows the state of a scheduled PvP event in a two-tab window and lets the player join or leave
 * it. While the window is visible it keeps a server subscription open, and each server info packet
 * arrives through ReceiveInfo, which stores the snapshot and calls RefreshUI to rewrite every
 * label, colour and button state from it. The signup tab holds status, timer, counts, schedule and
 * reward text. The second tab is a list that FillBracket rebuilds from bracket lines in tournament
 * mode or from leaderboard lines otherwise. Displayed text changes only when a packet arrives or
 * RefreshLanguage runs, so remaining times show the values last sent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library.Network.ClientPackets;
using Library.Network.ServerPackets;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Client.Scenes.Views
{
    /// <summary>
    /// Built once in the constructor; every control is a field except the decorative strips, which
    /// never change after layout.
    /// </summary>
    public sealed class PvpEventDialog : DXWindow
    {
        #region Controls

        private DXTabControl TabControl;
        private DXTab InfoTab;
        private DXTab TournamentTab;

        private DXControl HeaderPanel;
        private DXControl SummaryPanel;
        private DXControl SchedulePanel;
        private DXControl RewardPanel;

        private DXLabel StatusLabel;
        private DXLabel ModeLabel;
        private DXLabel TimerLabel;
        private DXLabel CountLabel;
        private DXLabel PersonalLabel;

        private DXLabel Slot1Label;
        private DXLabel Slot2Label;
        private DXLabel RewardHeaderLabel;

        private DXButton JoinButton;
        private DXButton LeaveButton;

        private DXControl MatchPanel;
        private DXLabel CurrentMatchLabel;
        private DXListBox BracketList;

        /// <summary>
        /// Fixed at five rows by the constructor; RefreshUI shows server reward lines in order,
        /// drops any beyond the fifth, and puts "-" in rows without a line.
        /// </summary>
        private DXLabel[] RewardLabels;

        #endregion

        public override WindowType Type => WindowType.PvpEventBox;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => true;

        #region Colors

        /// <summary>
        /// Palette shared by ApplyStyle, RefreshUI and FillBracket; gold marks headers, the timer
        /// and first place, while green and red mark positive and negative states.
        /// </summary>
        private static readonly Color MirGold = Color.FromArgb(198, 166,  99);
        private static readonly Color GoodGreen = Color.FromArgb(120, 220, 120);
        private static readonly Color BadRed = Color.FromArgb(230, 120, 120);
        private static readonly Color SoftWhite = Color.FromArgb(235, 235, 235);
        private static readonly Color DimWhite = Color.FromArgb(180, 180, 180);
        private static readonly Color Bronze = Color.FromArgb(205, 127,  50);
        private static readonly Color PanelBack = Color.FromArgb( 18,  18,  22);
        private static readonly Color PanelBackAlt = Color.FromArgb( 24,  24,  29);
        private static readonly Color PanelBorder = Color.FromArgb( 86,  76,  58);

        #endregion

        /// <summary>
        /// Builds a new Font on each call, scaled through CEnvir.FontSize, so repeated calls, such
        /// as those in FillBracket, create fresh font objects.
        /// </summary>
        private static void SetFont(DXLabel lbl, float size, FontStyle style = FontStyle.Regular) =>
            lbl.Font = new Font(Config.FontName, CEnvir.FontSize(size), style);

        /// <summary>
        /// Latest server snapshot; it stays null until the first packet, and while null RefreshUI
        /// returns at once, so the default texts set in the constructor stay visible.
        /// </summary>
        private S.PvpEventInfo _info;
        /// <summary>
        /// Stamped with CEnvir.Now each time ReceiveInfo stores a packet.
        /// </summary>
        private DateTime _lastLocalUpdate = DateTime.MinValue;

        public PvpEventDialog()
        {
            TitleLabel.Text = CEnvir.Language.PvpEventTitle;
            // The tab control below takes ClientArea's size and location, so it must be created
            // after the client size is set.
            SetClientSize(new Size(580, 420));

            TabControl = new DXTabControl
            {
                Parent = this,
                Size = ClientArea.Size,
                Location = ClientArea.Location,
            };

            InfoTab = new DXTab
            {
                Parent = TabControl,
                TabButton = { Label = { Text = CEnvir.Language.PvpEventTabSignup }, Size = new Size(110, TabHeight) },
                Border = true,
            };

            TournamentTab = new DXTab
            {
                Parent = TabControl,
                TabButton = { Label = { Text = CEnvir.Language.PvpEventTabTournamentRanking }, Size = new Size(150, TabHeight) },
                Border = true,
            };

            // Tab labels get their fonts after the tabs exist, because the TabButton labels are
            // only reachable once the tabs are built.
            SetFont(InfoTab.TabButton.Label, 9f, FontStyle.Bold);
            SetFont(TournamentTab.TabButton.Label, 9f, FontStyle.Bold);

            #region Tab: Info
            {
                HeaderPanel = new DXControl
                {
                    Parent = InfoTab,
                    Location = new Point(10, 10),
                    Size = new Size(548, 66),
                    Border = true,
                    BorderColour = PanelBorder,
                    BackColour = PanelBackAlt,
                };
                // Gold accent strip 3 px wide, placed at (1,1) inside the header's border and 64
                // px high, so it fills the 66 px panel minus the border on each side.
                new DXControl
                {
                    Parent = HeaderPanel,
                    Location = new Point(1, 1),
                    Size = new Size(3, 64),
                    BackColour = MirGold,
                };

                // Formatted with "-" so the status line has its final shape before any data
                // arrives.
                StatusLabel = new DXLabel
                {
                    Parent = HeaderPanel,
                    Location = new Point(14, 8),
                    Size = new Size(292, 24),
                    Text = string.Format(CEnvir.Language.PvpEventStatusFormat, "-"),
                    Outline = false,
                };

                ModeLabel = new DXLabel
                {
                    Parent = HeaderPanel,
                    Location = new Point(14, 37),
                    Size = new Size(292, 18),
                    Text = string.Format(CEnvir.Language.PvpEventModeFormat, "-"),
                    Outline = false,
                };

                // Spans x 320 to 532 on the right half of the 548 px header and is centred in both
                // directions, so timer strings of different lengths stay centred.
                TimerLabel = new DXLabel
                {
                    Parent = HeaderPanel,
                    Location = new Point(320, 8),
                    Size = new Size(212, 48),
                    Text = CEnvir.Language.PvpEventTimeDefault,
                    DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                    Outline = false,
                };
            }

            // The summary and schedule panels are each 268 px wide, at x 10 and x 290, with a 12
            // px gap between them, and together they match the 548 px width of the header and
            // reward panels.
            SummaryPanel = new DXControl
            {
                Parent = InfoTab,
                Location = new Point(10, 82),
                Size = new Size(268, 72),
                Border = true,
                BorderColour = PanelBorder,
                BackColour = PanelBack,
            };

            PersonalLabel = new DXLabel
            {
                Parent = SummaryPanel,
                Location = new Point(10, 10),
                Size = new Size(246, 22),
                Text = CEnvir.Language.PvpEventPersonalDefault,
                Outline = true,
            };

            CountLabel = new DXLabel
            {
                Parent = SummaryPanel,
                Location = new Point(10, 40),
                Size = new Size(246, 20),
                Text = CEnvir.Language.PvpEventCountDefault,
            };

            SchedulePanel = new DXControl
            {
                Parent = InfoTab,
                Location = new Point(290, 82),
                Size = new Size(268, 72),
                Border = true,
                BorderColour = PanelBorder,
                BackColour = PanelBack,
            };

            Slot1Label = new DXLabel
            {
                Parent = SchedulePanel,
                Location = new Point(10, 10),
                Size = new Size(246, 22),
                Text = CEnvir.Language.PvpEventSlot1Default,
            };
            Slot2Label = new DXLabel
            {
                Parent = SchedulePanel,
                Location = new Point(10, 40),
                Size = new Size(246, 22),
                Text = CEnvir.Language.PvpEventSlot2Default,
            };

            RewardPanel = new DXControl
            {
                Parent = InfoTab,
                Location = new Point(10, 162),
                Size = new Size(548, 142),
                Border = true,
                BorderColour = PanelBorder,
                BackColour = PanelBackAlt,
            };

            RewardHeaderLabel = new DXLabel
            {
                Parent = RewardPanel,
                Location = new Point(12, 8),
                Size = new Size(510, 20),
                Text = CEnvir.Language.PvpEventRewardsHeader,
                Outline = true,
            };

            // One-pixel divider under the reward header at y 31, just above the first reward row
            // at y 38.
            new DXControl
            {
                Parent = RewardPanel,
                Location = new Point(12, 31),
                Size = new Size(522, 1),
                BackColour = PanelBorder,
            };

            // Rows start at y 38 and step 19 px, so they sit at 38, 57, 76, 95 and 114; the last
            // ends at 132, inside the 142 px reward panel.
            RewardLabels = new DXLabel[5];
            for (int i = 0; i < RewardLabels.Length; i++)
            {
                RewardLabels[i] = new DXLabel
                {
                    Parent = RewardPanel,
                    Location = new Point(20, 38 + (i * 19)),
                    Text = "-",
                    Size = new Size(510, 18),
                };
            }

            JoinButton = new DXButton
            {
                Parent = InfoTab,
                Location = new Point(102, 318),
                Size = new Size(174, 34),
                Label = { Text = CEnvir.Language.PvpEventJoinButton },
            };
            // Only queues the request; the buttons and labels change when the server answers with
            // a new info packet, not on the click itself.
            JoinButton.MouseClick += (o, e) => CEnvir.Enqueue(new PvpEventJoin());

            LeaveButton = new DXButton
            {
                Parent = InfoTab,
                Location = new Point(292, 318),
                Size = new Size(174, 34),
                Label = { Text = CEnvir.Language.PvpEventLeaveButton },
            };
            LeaveButton.MouseClick += (o, e) => CEnvir.Enqueue(new PvpEventLeave());
            #endregion

            #region Tab: Tournament
            {
                MatchPanel = new DXControl
                {
                    Parent = TournamentTab,
                    Location = new Point(10, 10),
                    Size = new Size(548, 48),
                    Border = true,
                    BorderColour = PanelBorder,
                    BackColour = PanelBackAlt,
                };

                CurrentMatchLabel = new DXLabel
                {
                    Parent = MatchPanel,
                    Location = new Point(10, 8),
                    Size = new Size(526, 30),
                    Text = CEnvir.Language.PvpEventCurrentMatchDefault,
                    DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                    Outline = true,
                };

                // Filled only by FillBracket, which replaces all of its items on every refresh.
                BracketList = new DXListBox
                {
                    Parent = TournamentTab,
                    Location = new Point(10, 66),
                    Size = new Size(548, 292),
                    BackColour = PanelBack,
                    Border = true,
                    BorderColour = PanelBorder,
                };
            }
            #endregion

            // Fonts are set after all controls exist, grouped in one place so text sizes can be
            // changed together.
            SetFont(StatusLabel, 10f, FontStyle.Bold);
            SetFont(ModeLabel, 9f, FontStyle.Bold);
            SetFont(TimerLabel, 11f, FontStyle.Bold);
            SetFont(CountLabel, 8.5f, FontStyle.Regular);
            SetFont(PersonalLabel, 9f, FontStyle.Bold);
            SetFont(Slot1Label, 8.5f, FontStyle.Regular);
            SetFont(Slot2Label, 8.5f, FontStyle.Regular);
            SetFont(RewardHeaderLabel, 9f, FontStyle.Bold);
            foreach (DXLabel lbl in RewardLabels) SetFont(lbl, 8.5f, FontStyle.Regular);
            SetFont(JoinButton.Label, 9f, FontStyle.Bold);
            SetFont(LeaveButton.Label, 9f, FontStyle.Bold);
            SetFont(CurrentMatchLabel, 10f, FontStyle.Bold);

            // Sets the starting colours; once data arrives RefreshUI overrides the status,
            // personal, reward and match colours according to state.
            ApplyStyle();
        }

        private void ApplyStyle()
        {
            StatusLabel.ForeColour = MirGold;
            ModeLabel.ForeColour = SoftWhite;
            TimerLabel.ForeColour = MirGold;
            CountLabel.ForeColour = DimWhite;
            PersonalLabel.ForeColour = SoftWhite;
            Slot1Label.ForeColour = SoftWhite;
            Slot2Label.ForeColour = SoftWhite;
            RewardHeaderLabel.ForeColour = MirGold;
            CurrentMatchLabel.ForeColour = MirGold;
            foreach (DXLabel lbl in RewardLabels) lbl.ForeColour = SoftWhite;
            JoinButton.Label.ForeColour = GoodGreen;
            LeaveButton.Label.ForeColour = BadRed;
        }

        /// <summary>
        /// Ties the server subscription to visibility: showing the window asks for updates and
        /// brings it to the front, hiding it cancels them. When GameScene.Game is null no packet is
        /// sent either way.
        /// </summary>
        public override void OnIsVisibleChanged(bool oValue, bool nValue)
        {
            base.OnIsVisibleChanged(oValue, nValue);
            if (GameScene.Game == null) return;
            if (nValue)
            {
                BringToFront();
                CEnvir.Enqueue(new PvpEventSubscribe { Subscribe = true });
            }
            else
            {
                CEnvir.Enqueue(new PvpEventSubscribe { Subscribe = false });
            }
        }

        /// <summary>
        /// Entry point for server data; it replaces the whole snapshot instead of merging, so any
        /// field the server leaves empty shows as empty on the next render.
        /// </summary>
        public void ReceiveInfo(S.PvpEventInfo p)
        {
            _info = p;
            _lastLocalUpdate = CEnvir.Now;
            RefreshUI();
        }

        public override void Process()
        {
            base.Process();
        }

        /// <summary>
        /// Resets only the fixed texts that RefreshUI never writes, then renders again so the
        /// data-driven lines use the new language's format strings; before any packet that render
        /// returns early.
        /// </summary>
        public void RefreshLanguage()
        {
            TitleLabel.Text = CEnvir.Language.PvpEventTitle;
            InfoTab.TabButton.Label.Text = CEnvir.Language.PvpEventTabSignup;
            TournamentTab.TabButton.Label.Text = CEnvir.Language.PvpEventTabTournamentRanking;
            RewardHeaderLabel.Text = CEnvir.Language.PvpEventRewardsHeader;
            JoinButton.Label.Text = CEnvir.Language.PvpEventJoinButton;
            LeaveButton.Label.Text = CEnvir.Language.PvpEventLeaveButton;
            RefreshUI();
        }

        private void RefreshUI()
        {
            // Without a snapshot nothing is rendered, which also covers RefreshLanguage being
            // called before the first packet.
            if (_info == null) return;

            StatusLabel.Text = string.Format(CEnvir.Language.PvpEventStatusFormat, StateName(_info.State));
            ModeLabel.Text = string.Format(CEnvir.Language.PvpEventModeFormat, ModeName(_info.Mode));

            // The timer picks its field from the state; for example, RegistrationOpen with 90
            // minutes left shows "01:30:00" in the starts-in format, and any other state shows the
            // default text.
            if (_info.State == PvpEventState.RegistrationOpen)
                TimerLabel.Text = string.Format(CEnvir.Language.PvpEventTimerStartsInFormat, FormatTS(_info.RegistrationRemaining));
            else if (_info.State == PvpEventState.Running)
                TimerLabel.Text = string.Format(CEnvir.Language.PvpEventTimerEndsInFormat, FormatTS(_info.EventRemaining));
            else
                TimerLabel.Text = CEnvir.Language.PvpEventTimeDefault;

            // Both modes pass the same two numbers, registered then alive; only the language
            // format string differs.
            CountLabel.Text = _info.Mode == PvpRewardMode.FFA
                ? string.Format(CEnvir.Language.PvpEventCountFFAFormat, _info.Registered, _info.Alive)
                : string.Format(CEnvir.Language.PvpEventCountTournamentFormat, _info.Registered, _info.Alive);

            PersonalLabel.Text = string.Format(CEnvir.Language.PvpEventPersonalFormat,
                _info.IsRegistered ? CEnvir.Language.PvpEventPersonalRegistered : CEnvir.Language.PvpEventPersonalNotRegistered,
                _info.YourKills,
                _info.YourDeaths);

            // Each slot line passes its index, a localised day, the time string exactly as sent,
            // and a localised mode name.
            Slot1Label.Text = string.Format(CEnvir.Language.PvpEventSlotFormat, 1, DayName(_info.Slot1Day), _info.Slot1Time, ModeName(_info.Slot1Mode));
            Slot2Label.Text = string.Format(CEnvir.Language.PvpEventSlotFormat, 2, DayName(_info.Slot2Day), _info.Slot2Time, ModeName(_info.Slot2Mode));

            for (int i = 0; i < RewardLabels.Length; i++)
            {
                // Guards against a null list as well as a short one, so a missing RewardLines
                // fills all five rows with "-".
                RewardLabels[i].Text = _info.RewardLines != null && i < _info.RewardLines.Count
                    ? _info.RewardLines[i]
                    : "-";
            }

            // Join is enabled only during registration; Leave also stays enabled while the event
            // runs; in any other state both are disabled.
            JoinButton.Enabled = _info.State == PvpEventState.RegistrationOpen;
            LeaveButton.Enabled = _info.State == PvpEventState.RegistrationOpen || _info.State == PvpEventState.Running;

            // Gold for registration, green while running, dim for any other state byte, including
            // unknown ones.
            StatusLabel.ForeColour = _info.State == PvpEventState.RegistrationOpen ? MirGold
                                   : _info.State == PvpEventState.Running          ? GoodGreen
                                   : DimWhite;
            ModeLabel.ForeColour = SoftWhite;
            TimerLabel.ForeColour = MirGold;
            PersonalLabel.ForeColour = _info.IsRegistered ? GoodGreen : DimWhite;
            RewardHeaderLabel.ForeColour = MirGold;
            // The fifth reward row is always dimmed, whatever it contains.
            for (int i = 0; i < RewardLabels.Length; i++)
                RewardLabels[i].ForeColour = i == RewardLabels.Length - 1 ? DimWhite : SoftWhite;

            if (_info.Mode == PvpRewardMode.Tournament1v1)
            {
                // A match line is shown only while running and only if at least one side has a
                // name; a single empty side is still formatted, leaving that name blank.
                if (_info.State == PvpEventState.Running && (!string.IsNullOrEmpty(_info.CurrentMatchA) || !string.IsNullOrEmpty(_info.CurrentMatchB)))
                {
                    CurrentMatchLabel.Text = string.Format(CEnvir.Language.PvpEventCurrentMatchFormat,
                        _info.CurrentMatchA, _info.CurrentMatchB, FormatTS(_info.MatchRemaining));
                }
                else
                {
                    CurrentMatchLabel.Text = CEnvir.Language.PvpEventCurrentMatchDefault;
                }
                CurrentMatchLabel.ForeColour = MirGold;

                FillBracket(_info.BracketLines);
            }
            else
            {
                // Any mode other than Tournament1v1, not only FFA, falls into this branch and
                // lists the leaderboard.
                CurrentMatchLabel.Text = _info.State == PvpEventState.Running
                    ? CEnvir.Language.PvpEventRankingFFALive
                    : CEnvir.Language.PvpEventRankingFFA;
                CurrentMatchLabel.ForeColour = MirGold;

                FillBracket(_info.LeaderboardLines);
            }
        }

        /// <summary>
        /// State bytes outside the three known values render as "?" instead of throwing.
        /// </summary>
        private string StateName(byte state)
        {
            switch (state)
            {
                case PvpEventState.None: return CEnvir.Language.PvpEventStateNone;
                case PvpEventState.RegistrationOpen: return CEnvir.Language.PvpEventStateRegistrationOpen;
                case PvpEventState.Running: return CEnvir.Language.PvpEventStateRunning;
                default: return "?";
            }
        }
        private string ModeName(byte mode)
        {
            switch (mode)
            {
                case PvpRewardMode.Tournament1v1: return CEnvir.Language.PvpEventModeTournament1v1;
                case PvpRewardMode.FFA:            return CEnvir.Language.PvpEventModeFFA;
                default: return "?";
            }
        }
        /// <summary>
        /// The int is cast to DayOfWeek, where Sunday is 0 and Saturday is 6; null or any value
        /// outside 0 to 6, such as 7, gives "?".
        /// </summary>
        private string DayName(int? day)
        {
            if (day == null) return "?";
            switch ((DayOfWeek)day.Value)
            {
                case DayOfWeek.Monday: return CEnvir.Language.PvpEventDayMonday;
                case DayOfWeek.Tuesday: return CEnvir.Language.PvpEventDayTuesday;
                case DayOfWeek.Wednesday: return CEnvir.Language.PvpEventDayWednesday;
                case DayOfWeek.Thursday: return CEnvir.Language.PvpEventDayThursday;
                case DayOfWeek.Friday: return CEnvir.Language.PvpEventDayFriday;
                case DayOfWeek.Saturday: return CEnvir.Language.PvpEventDaySaturday;
                case DayOfWeek.Sunday: return CEnvir.Language.PvpEventDaySunday;
                default: return "?";
            }
        }

        private void FillBracket(List<string> lines)
        {
            // Iterates a ToList copy, so the loop walks a copy instead of the live Controls
            // collection while items are disposed; non-item children such as the scroll bar are
            // left alone.
            foreach (DXControl c in BracketList.Controls.ToList())
                if (c is DXListBoxItem item) item.Dispose();

            // A null or empty list still produces one dimmed placeholder row, with Item left null,
            // so the tab never appears blank.
            if (lines == null || lines.Count == 0)
            {
                DXListBoxItem item = new DXListBoxItem { Parent = BracketList, Item = null };
                item.Label.Text = CEnvir.Language.PvpEventNoData;
                SetFont(item.Label, 9f, FontStyle.Regular);
                item.Label.PaddingBottom = 3;
                item.Label.ForeColour = DimWhite;
            }
            else
            {
                foreach (string line in lines)
                {
                    DXListBoxItem item = new DXListBoxItem { Parent = BracketList, Item = line };
                    item.Label.Text = DisplayBracketLine(line);
                    SetFont(item.Label, 9f, FontStyle.Regular);
                    item.Label.PaddingBottom = 3;

                    // Colours are tested against the raw server line, not the translated text, and
                    // the first match wins. For example, "#2 Name [ALIVE]" is white, not green,
                    // because the rank test comes first. Lines carrying the Polish status markers
                    // match none of the bracket tests and fall through to white unless another
                    // test applies.
                    if (line.StartsWith("#1") || line.Contains("TOP 1"))
                        item.Label.ForeColour = MirGold;
                    else if (line.StartsWith("#2") || line.Contains("TOP 2"))
                        item.Label.ForeColour = SoftWhite;
                    else if (line.StartsWith("#3") || line.Contains("TOP 3"))
                        item.Label.ForeColour = Bronze;
                    else if (line.Contains("[ALIVE]"))
                        item.Label.ForeColour = GoodGreen;
                    else if (line.Contains("[OUT]"))
                        item.Label.ForeColour = BadRed;
                    else if (line.Contains("REMIS"))
                        item.Label.ForeColour = Bronze;
                    else
                        item.Label.ForeColour = SoftWhite;
                }
            }
            // Both calls follow the rebuild so the scroll range and item positions reflect the new
            // item count.
            BracketList.UpdateScrollBar();
            BracketList.UpdateItems();
        }

        /// <summary>
        /// Rewrites the status markers in whichever direction matches the client language, so lines
        /// show in the player's language whatever form the server sent; null or empty lines are
        /// returned unchanged.
        /// </summary>
        private static string DisplayBracketLine(string line)
        {
            if (string.IsNullOrEmpty(line)) return line;

            if (IsPolishLanguage)
            {
                return line.Replace("[ALIVE]", "[ŻYJE]")
                           .Replace("[OUT]", "[ODPADŁ]")
                           .Replace("DRAW", "REMIS");
            }

            return line.Replace("[ŻYJE]", "[ALIVE]")
                       .Replace("[ODPADŁ]", "[OUT]")
                       .Replace("REMIS", "DRAW");
        }

        /// <summary>
        /// Read on every call, so a language change is picked up by the next refresh without any
        /// cached flag.
        /// </summary>
        private static bool IsPolishLanguage =>
            string.Equals(Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Negative spans are clamped to zero. The hours come from TotalHours, so they do not wrap
        /// at a day: 26 h 5 min gives "26:05:00", while 75 s gives "01:15" because spans under an
        /// hour drop the hour field.
        /// </summary>
        private static string FormatTS(TimeSpan ts)
        {
            if (ts < TimeSpan.Zero) ts = TimeSpan.Zero;
            if (ts.TotalHours >= 1.0)
                return $"{(int)ts.TotalHours:D2}:{ts.Minutes:D2}:{ts.Seconds:D2}";
            return $"{ts.Minutes:D2}:{ts.Seconds:D2}";
        }
    }
}
