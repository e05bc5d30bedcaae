/*
 * Shows the player's daily, weekly and other activities, plus a season pass reward track, inside
 * one tabbed window. Showing the window sends an ActivityRequest to the server. The server answers
 * with an ActivityList packet, which SetInformation copies into the fields here. SetInformation
 * then sorts the activities into one filtered list per tab and redraws each tab, showing as many
 * rows as fit at the tab's scroll offset. Claim and catch-up buttons only queue packets and do not
 * change local state; the next ActivityList brings the result. Process re-renders the season
 * countdown once per second while the window is visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.Network.ClientPackets;
using Library.Network.ServerPackets;

namespace Client.Scenes.Views
{
    /// <summary>
    /// A fixed-size window whose visibility the base window class handles. All of its data comes
    /// from the latest ActivityList passed to SetInformation.
    /// </summary>
    public sealed class ActivityDialog : DXWindow
    {
        /// <summary>
        /// Holds four tabs: Daily, Weekly, Other and the season pass. Only the first three are
        /// keyed in the per-tab dictionaries below.
        /// </summary>
        private DXTabControl TabControl;
        private DXTab DailyTab, WeeklyTab, OtherTab, SeasonPassTab;

        /// <summary>
        /// HeaderLabel shows the reset texts when the server sends them. MessageLabel shows the
        /// server message, the rotating zone text or claim feedback.
        /// </summary>
        private DXLabel HeaderLabel, MessageLabel;
        private DXButton RefreshButton, ClaimAllButton, AnalyzerButton;

        /// <summary>
        /// The season pass tab keeps its own scroll bar and rows because its rows show reward info,
        /// not activity info.
        /// </summary>
        private DXVScrollBar SeasonScrollBar;
        private SeasonRewardRow[] SeasonRows;
        private DXLabel SeasonNameLabel, SeasonStateLabel, SeasonPremiumLabel, SeasonProgressLabel;
        private DXButton SeasonCatchUpButton;
        private DXControl SeasonProgressBack, SeasonProgressFill;

        /// <summary>
        /// These season fields copy the matching ActivityList packet values one to one.
        /// RefreshSeasonSummary reads them again on every tick, so they must stay current.
        /// </summary>
        private int ActivitySeasonPoints;
        private DateTime SeasonStartDate, SeasonEndDate, SeasonClaimEndDate;
        private bool SeasonActive, SeasonClaimable, SeasonUpcoming, SeasonPremium;
        private int SeasonLevel, SeasonMaxLevel, SeasonMaxPoints, SeasonNextLevelPoints, SeasonCatchUpAvailable;
        /// <summary>
        /// Sets when Process may next re-render the season summary. It starts at DateTime's
        /// default, so the first visible tick always renders.
        /// </summary>
        private DateTime NextSeasonDisplayUpdate;

        public override WindowType Type => WindowType.ActivityBox;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => true;

        /// <summary>
        /// Only the activity tabs use this key. Other collects every ActivityType that is neither
        /// Daily nor Weekly.
        /// </summary>
        private enum ActivityViewTab
        {
            Daily,
            Weekly,
            Other
        }

        /// <summary>
        /// CreateTab fills all four dictionaries for each ActivityViewTab, so RefreshTab can index
        /// them without checks.
        /// </summary>
        private readonly Dictionary<ActivityViewTab, DXTab> Tabs = new Dictionary<ActivityViewTab, DXTab>();
        private readonly Dictionary<ActivityViewTab, DXVScrollBar> ScrollBars = new Dictionary<ActivityViewTab, DXVScrollBar>();
        private readonly Dictionary<ActivityViewTab, ActivityRow[]> Rows = new Dictionary<ActivityViewTab, ActivityRow[]>();
        private readonly Dictionary<ActivityViewTab, List<ClientActivityInfo>> Filtered = new Dictionary<ActivityViewTab, List<ClientActivityInfo>>();

        private static readonly Color MirGold = Color.FromArgb(198, 166, 99);
        private static readonly Color SoftWhite = Color.FromArgb(235, 235, 235);
        private static readonly Color DimWhite = Color.FromArgb(165, 165, 165);
        private static readonly Color GoodGreen = Color.FromArgb(120, 220, 120);


        /// <summary>
        /// The full activity list from the last packet. ClaimAllReady and the per-tab filters read
        /// from it.
        /// </summary>
        private List<ClientActivityInfo> Activities = new List<ClientActivityInfo>();
        private List<ClientActivitySeasonRewardInfo> SeasonRewards = new List<ClientActivitySeasonRewardInfo>();
        private string SeasonName = string.Empty;

        /// <summary>
        /// Builds the header row at the top: the header text, then the three buttons, then the
        /// message line about 32px down. The tab control fills the rest of the client area below a
        /// 58px offset.
        /// </summary>
        public ActivityDialog()
        {
            TitleLabel.Text = CEnvir.Language.ActivityDialogTitle;
            SetClientSize(new Size(660, 500));

            HeaderLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 8),
                ForeColour = MirGold,
                Text = CEnvir.Language.ActivityDialogHeader
            };

            // The Location set here is only a first value. LayoutHeaderButtons right-aligns the
            // buttons again once all three exist.
            RefreshButton = new DXButton
            {
                Parent = this,
                ButtonType = ButtonType.SmallButton,
                Size = new Size(90, SmallButtonHeight),
                Location = new Point(ClientArea.Right - 100, ClientArea.Y + 4),
                Label = { Text = CEnvir.Language.ActivityDialogRefreshButton },
                AutoGrowToText = false
            };
            // Passes false for Open, the same as showing the window does.
            RefreshButton.MouseClick += (o, e) => RequestRefresh(false);

            // Starts disabled. SetInformation enables it only when at least one activity is
            // completed and not yet claimed.
            ClaimAllButton = new DXButton
            {
                Parent = this,
                ButtonType = ButtonType.SmallButton,
                Size = new Size(90, SmallButtonHeight),
                Location = new Point(ClientArea.Right - 195, ClientArea.Y + 4),
                Label = { Text = CEnvir.Language.ActivityDialogClaimAllButton },
                Enabled = false,
                AutoGrowToText = false
            };
            ClaimAllButton.MouseClick += (o, e) => ClaimAllReady();

            AnalyzerButton = new DXButton
            {
                Parent = this,
                ButtonType = ButtonType.SmallButton,
                Size = new Size(90, SmallButtonHeight),
                Location = new Point(ClientArea.Right - 290, ClientArea.Y + 4),
                Label = { Text = CEnvir.Language.HuntAnalyzerButton },
                AutoGrowToText = false
            };
            AnalyzerButton.MouseClick += (o, e) =>
            {
                GameScene.Game.HuntAnalyzerBox.Visible = !GameScene.Game.HuntAnalyzerBox.Visible;
            };

            // Must run after all three buttons exist, because LayoutHeaderButtons returns without
            // doing anything if any of them is null.
            LayoutHeaderButtons();

            MessageLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Size = new Size(ClientArea.Width - 20, 22),
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 32),
                ForeColour = DimWhite,
                Text = ""
            };

            TabControl = new DXTabControl
            {
                Parent = this,
                Size = new Size(ClientArea.Width, ClientArea.Height - 58),
                Location = new Point(ClientArea.X, ClientArea.Y + 58)
            };

            DailyTab = CreateTab(ActivityViewTab.Daily, CEnvir.Language.ActivityDialogTabDaily);
            WeeklyTab = CreateTab(ActivityViewTab.Weekly, CEnvir.Language.ActivityDialogTabWeekly);
            OtherTab = CreateTab(ActivityViewTab.Other, CEnvir.Language.ActivityDialogTabOther);
            // The season pass tab is built last, so it gets the fourth tab button.
            SeasonPassTab = CreateSeasonPassTab();
        }

        /// <summary>
        /// Packs the buttons right to left, each one resized to fit its text up to 150px, with 6px
        /// gaps. Example with ClientArea.Right 670 and every button 90px wide: Refresh sits at 580,
        /// Claim all at 484 and Analyzer at 388.
        /// </summary>
        private void LayoutHeaderButtons()
        {
            if (RefreshButton == null || ClaimAllButton == null || AnalyzerButton == null) return;
            RefreshButton.ResizeToFitText(150);
            ClaimAllButton.ResizeToFitText(150);
            AnalyzerButton.ResizeToFitText(150);

            int x = ClientArea.Right - 10;
            RefreshButton.Location = new Point(x - RefreshButton.Size.Width, ClientArea.Y + 4);
            x = RefreshButton.Location.X - 6;
            ClaimAllButton.Location = new Point(x - ClaimAllButton.Size.Width, ClientArea.Y + 4);
            x = ClaimAllButton.Location.X - 6;
            AnalyzerButton.Location = new Point(x - AnalyzerButton.Size.Width, ClientArea.Y + 4);

            if (HeaderLabel != null && !HeaderLabel.IsDisposed)
            {
                HeaderLabel.AutoSize = false;
                // Narrows the header to end 8px before the leftmost button, with a width of at
                // least 1, so long reset text is cut with an ellipsis instead of running under the
                // buttons.
                HeaderLabel.Size = new Size(Math.Max(1, AnalyzerButton.Location.X - HeaderLabel.Location.X - 8), Math.Max(18, HeaderLabel.Size.Height));
                HeaderLabel.DrawFormat = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            }
        }

        /// <summary>
        /// Call this after the client language changes. It resets the title and the button
        /// captions, then lays the buttons out again because the new text can change their widths.
        /// </summary>
        public void RefreshLanguageLayout()
        {
            TitleLabel.Text = CEnvir.Language.ActivityDialogTitle;
            RefreshButton.Label.Text = CEnvir.Language.ActivityDialogRefreshButton;
            ClaimAllButton.Label.Text = CEnvir.Language.ActivityDialogClaimAllButton;
            AnalyzerButton.Label.Text = CEnvir.Language.HuntAnalyzerButton;
            LayoutHeaderButtons();
        }

        /// <summary>
        /// Asks the server for fresh data each time the window is shown, not when it is hidden.
        /// </summary>
        public override void OnVisibleChanged(bool oValue, bool nValue)
        {
            base.OnVisibleChanged(oValue, nValue);

            if (!nValue)
                return;

            RequestRefresh(false);
        }

        /// <summary>
        /// Keeps the season countdown moving without new packets. The redraw happens at most once
        /// per second and only while the window is visible.
        /// </summary>
        public override void Process()
        {
            base.Process();

            if (!Visible || CEnvir.Now < NextSeasonDisplayUpdate)
                return;

            NextSeasonDisplayUpdate = CEnvir.Now.AddSeconds(1);
            RefreshSeasonSummary();
        }

        /// <summary>
        /// Builds one activity tab and registers its filtered list, its nine rows and its scroll
        /// bar under tabType. RefreshTab relies on all of these being present.
        /// </summary>
        private DXTab CreateTab(ActivityViewTab tabType, string title)
        {
            DXTab tab = new DXTab
            {
                Parent = TabControl,
                Border = true,
                TabButton =
                {
                    Label = { Text = title},
                    Size = new Size(120, TabHeight)
                }
            };

            Tabs[tabType] = tab;
            Filtered[tabType] = new List<ClientActivityInfo>();

            new DXLabel { Parent = tab, Location = new Point(12, 10), Text = CEnvir.Language.ActivityDialogColumnActivity, ForeColour = MirGold };
            new DXLabel { Parent = tab, Location = new Point(285, 10), Text = CEnvir.Language.ActivityDialogColumnProgress, ForeColour = MirGold };
            new DXLabel { Parent = tab, Location = new Point(390, 10), Text = CEnvir.Language.ActivityDialogColumnReward, ForeColour = MirGold };

            // Nine rows placed 43px apart, starting at y 34, fit the tab. Because VisibleSize
            // equals the row count, the scroll bar pages by the number of rows shown.
            ActivityRow[] rows = new ActivityRow[9];
            Rows[tabType] = rows;

            DXVScrollBar scrollBar = new DXVScrollBar
            {
                Parent = tab,
                Location = new Point(tab.Size.Width - 25, 36),
                Size = new Size(14, tab.Size.Height - 48),
                VisibleSize = rows.Length,
                Change = 3
            };
            // Every change to the scroll value redraws only this tab, using the list that is
            // already filtered.
            scrollBar.ValueChanged += (o, e) => RefreshTab(tabType);
            ScrollBars[tabType] = scrollBar;

            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = new ActivityRow
                {
                    Parent = tab,
                    Location = new Point(8, 34 + i * 43)
                };
                // Sends the wheel to the scroll bar so that scrolling over a row moves the list.
                rows[i].MouseWheel += scrollBar.DoMouseWheel;
            }

            return tab;
        }

        /// <summary>
        /// Queues the request on the client's outgoing queue. The answer arrives later as an
        /// ActivityList handled by SetInformation.
        /// </summary>
        private void RequestRefresh(bool open)
        {
            CEnvir.Enqueue(new ActivityRequest
            {
                Open = open
            });
        }

        /// <summary>
        /// Sends one ActivityClaim per completed and unclaimed activity. Local Claimed flags stay
        /// unchanged until the server sends a new list, so a second click before then sends the
        /// same claims again.
        /// </summary>
        private void ClaimAllReady()
        {
            if (Activities == null) return;

            List<ClientActivityInfo> ready = Activities.Where(x => x.Completed && !x.Claimed).ToList();

            if (ready.Count == 0)
            {
                MessageLabel.Text = CEnvir.Language.ActivityDialogNoRewardsReady;
                MessageLabel.ForeColour = DimWhite;
                return;
            }

            foreach (ClientActivityInfo info in ready)
                CEnvir.Enqueue(new ActivityClaim { Index = info.Index });

            // The count of claims sent goes into the localized message.
            MessageLabel.Text = string.Format(CEnvir.Language.ActivityDialogClaimingRewards, ready.Count);
            MessageLabel.ForeColour = MirGold;
        }

        /// <summary>
        /// Applies a full ActivityList from the server. Null lists and a null name become empty
        /// values, so the code below never needs a null check. The dialog's layout must already
        /// exist, because the header and message labels are used without guards.
        /// </summary>
        public void SetInformation(ActivityList packet)
        {
            Activities = packet.Activities ?? new List<ClientActivityInfo>();
            SeasonRewards = packet.SeasonRewards ?? new List<ClientActivitySeasonRewardInfo>();
            SeasonName = packet.SeasonName ?? string.Empty;
            ActivitySeasonPoints = packet.ActivitySeasonPoints;
            SeasonStartDate = packet.SeasonStartDate;
            SeasonEndDate = packet.SeasonEndDate;
            SeasonClaimEndDate = packet.SeasonClaimEndDate;
            SeasonActive = packet.SeasonActive;
            SeasonClaimable = packet.SeasonClaimable;
            SeasonUpcoming = packet.SeasonUpcoming;
            SeasonPremium = packet.SeasonPremium;
            SeasonLevel = packet.SeasonLevel;
            SeasonMaxLevel = packet.SeasonMaxLevel;
            SeasonMaxPoints = packet.SeasonMaxPoints;
            SeasonNextLevelPoints = packet.SeasonNextLevelPoints;
            SeasonCatchUpAvailable = packet.SeasonCatchUpAvailable;
            // Runs before the tab lists are rebuilt. It reads only the season fields assigned just
            // above.
            RefreshSeasonSummary();

            if (ClaimAllButton != null)
                ClaimAllButton.Enabled = Activities.Any(x => x.Completed && !x.Claimed);

            // Joins the daily and weekly reset texts with " | " when both are present. If only one
            // is present, it stands alone. If neither is present, the default header text comes
            // back.
            string zoneText = BuildZoneText(packet.RotatingZone);
            string resetText = "";
            if (!string.IsNullOrWhiteSpace(packet.DailyResetText))
                resetText += packet.DailyResetText;
            if (!string.IsNullOrWhiteSpace(packet.WeeklyResetText))
            {
                if (resetText.Length > 0)
                    resetText += " | ";
                resetText += packet.WeeklyResetText;
            }

            HeaderLabel.Text = string.IsNullOrWhiteSpace(resetText) ? CEnvir.Language.ActivityDialogHeader : resetText;

            // Message priority is the server message, then the rotating zone text, then blank. The
            // message turns green when it contains the localized claimed prefix, matched
            // case-insensitively. Any other message shows gold.
            if (!string.IsNullOrWhiteSpace(packet.Message))
            {
                MessageLabel.Text = packet.Message;
                MessageLabel.ForeColour = packet.Message.IndexOf(CEnvir.Language.ActivityDialogRewardClaimedPrefix, StringComparison.OrdinalIgnoreCase) >= 0 ? GoodGreen : MirGold;
            }
            else if (!string.IsNullOrWhiteSpace(zoneText))
            {
                MessageLabel.Text = zoneText;
                MessageLabel.ForeColour = MirGold;
            }
            else
            {
                MessageLabel.Text = "";
                MessageLabel.ForeColour = DimWhite;
            }

            // False sorts before true, so unclaimed activities come first. Within that, completed
            // ones come before unfinished ones, then Index breaks ties. This puts claimable
            // rewards at the top.
            Filtered[ActivityViewTab.Daily] = Activities
                .Where(x => x.ActivityType == ActivityType.Daily)
                .OrderBy(x => x.Claimed)
                .ThenByDescending(x => x.Completed)
                .ThenBy(x => x.Index)
                .ToList();

            Filtered[ActivityViewTab.Weekly] = Activities
                .Where(x => x.ActivityType == ActivityType.Weekly)
                .OrderBy(x => x.Claimed)
                .ThenByDescending(x => x.Completed)
                .ThenBy(x => x.Index)
                .ToList();

            // The Other tab groups activities by type and then Index, without the
            // claimed/completed ordering used by the Daily and Weekly tabs.
            Filtered[ActivityViewTab.Other] = Activities
                .Where(x => x.ActivityType != ActivityType.Daily && x.ActivityType != ActivityType.Weekly)
                .OrderBy(x => x.ActivityType)
                .ThenBy(x => x.Index)
                .ToList();

            // Every tab scrolls back to the top on new data. Setting the value can also fire
            // ValueChanged, which redraws the tab before the explicit RefreshTab call does.
            foreach (ActivityViewTab tabType in Tabs.Keys.ToList())
            {
                ScrollBars[tabType].Value = 0;
                RefreshTab(tabType);
            }


            // SeasonScrollBar is created in the constructor, so this null check only matters if
            // the method runs earlier.
            if (SeasonScrollBar != null)
                SeasonScrollBar.Value = 0;

            RefreshSeasonPass();
        }

        /// <summary>
        /// Returns an empty string for a null zone. The caller then falls through to its next
        /// message choice.
        /// </summary>
        private string BuildZoneText(ClientActivityZoneInfo zone)
        {
            if (zone == null) return "";

            return string.Format(CEnvir.Language.ActivityDialogTodayZone, zone.MapName, zone.ExpRateBonus, zone.DropRateBonus, zone.GoldRateBonus);
        }


        /// <summary>
        /// Fills the tab's fixed rows from its filtered list, starting at the scroll value.
        /// Example: with 12 entries and a value of 5, rows 0 to 6 show entries 5 to 11 and rows 7
        /// and 8 are hidden with no Info.
        /// </summary>
        private void RefreshTab(ActivityViewTab tabType)
        {
            List<ClientActivityInfo> list = Filtered[tabType];
            ActivityRow[] rows = Rows[tabType];
            DXVScrollBar scrollBar = ScrollBars[tabType];

            // Sets the scroll range from the current list. An empty list hides every row.
            scrollBar.MaxValue = list.Count;

            for (int i = 0; i < rows.Length; i++)
            {
                int index = i + scrollBar.Value;

                if (index >= list.Count)
                {
                    rows[i].Info = null;
                    rows[i].Visible = false;
                    continue;
                }

                rows[i].Visible = true;
                rows[i].Info = list[index];
            }

        }


        /// <summary>
        /// Builds the season pass tab. It has a summary line, a progress bar with a text overlay,
        /// the catch-up button, column headers, and seven scrolling reward rows.
        /// </summary>
        private DXTab CreateSeasonPassTab()
        {
            DXTab tab = new DXTab
            {
                Parent = TabControl,
                Border = true,
                TabButton =
                {
                    Label = { Text = CEnvir.Language.ActivityDialogSeasonPassTab },
                    Size = new Size(120, TabHeight)
                }
            };

            SeasonNameLabel = new DXLabel { Parent = tab, AutoSize = false, Location = new Point(12, 6), Size = new Size(225, 18), ForeColour = MirGold, DrawFormat = TextFormatFlags.Left | TextFormatFlags.EndEllipsis };
            SeasonPremiumLabel = new DXLabel { Parent = tab, AutoSize = false, Location = new Point(240, 6), Size = new Size(145, 18), ForeColour = DimWhite, DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis };
            SeasonStateLabel = new DXLabel { Parent = tab, AutoSize = false, Location = new Point(390, 6), Size = new Size(215, 18), ForeColour = DimWhite, DrawFormat = TextFormatFlags.Right | TextFormatFlags.EndEllipsis };

            // The fill is a child of the back control, so its width alone shows progress. The
            // label has the same location and size as the back control, so the text is centred
            // over the bar.
            SeasonProgressBack = new DXControl
            {
                Parent = tab,
                DrawTexture = true,
                Location = new Point(12, 28),
                Size = new Size(430, 16),
                Border = true,
                BorderColour = Color.FromArgb(65, 50, 20),
                BackColour = Color.FromArgb(20, 20, 20)
            };

            SeasonProgressFill = new DXControl
            {
                Parent = SeasonProgressBack,
                DrawTexture = true,
                Location = Point.Empty,
                Size = new Size(0, SeasonProgressBack.Size.Height),
                BackColour = Color.FromArgb(90, 130, 70)
            };

            SeasonProgressLabel = new DXLabel
            {
                Parent = tab,
                AutoSize = false,
                Location = SeasonProgressBack.Location,
                Size = SeasonProgressBack.Size,
                ForeColour = SoftWhite,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
            };

            SeasonCatchUpButton = new DXButton
            {
                Parent = tab,
                Location = new Point(448, 25),
                Size = new Size(155, SmallButtonHeight),
                ButtonType = ButtonType.SmallButton,
                Label = { Text = CEnvir.Language.ActivityDialogSeasonCatchUpButton }
            };
            // Checks the count again at click time and sends no packet when no catch-up is
            // available. The server's reply updates the count through SetInformation.
            SeasonCatchUpButton.MouseClick += (o, e) => {
                if (SeasonCatchUpAvailable <= 0) return;
                CEnvir.Enqueue(new ActivitySeasonCatchUpClaim());
            };

            new DXLabel { Parent = tab, Location = new Point(12, 52), Text = CEnvir.Language.ActivityDialogColumnReward, ForeColour = MirGold };
            new DXLabel { Parent = tab, Location = new Point(220, 52), Text = CEnvir.Language.ActivityDialogColumnTrack, ForeColour = MirGold };
            new DXLabel { Parent = tab, Location = new Point(300, 52), Text = CEnvir.Language.ActivityDialogColumnPoints, ForeColour = MirGold };
            new DXLabel { Parent = tab, Location = new Point(385, 52), Text = CEnvir.Language.ActivityDialogColumnPrize, ForeColour = MirGold };

            // Seven rows placed 43px apart from y 74 fit below the 52px header line. Their scroll
            // bar works the same way as the activity tabs' scroll bars.
            SeasonRows = new SeasonRewardRow[7];

            SeasonScrollBar = new DXVScrollBar
            {
                Parent = tab,
                Location = new Point(tab.Size.Width - 25, 76),
                Size = new Size(14, tab.Size.Height - 88),
                VisibleSize = SeasonRows.Length,
                Change = 3
            };
            SeasonScrollBar.ValueChanged += (o, e) => RefreshSeasonPass();

            for (int i = 0; i < SeasonRows.Length; i++)
            {
                SeasonRows[i] = new SeasonRewardRow
                {
                    Parent = tab,
                    Location = new Point(8, 74 + i * 43)
                };
                SeasonRows[i].MouseWheel += SeasonScrollBar.DoMouseWheel;
            }

            // Draws the empty "no season" state before any packet arrives.
            RefreshSeasonSummary();
            return tab;
        }

        /// <summary>
        /// Re-renders the season header, progress bar, level text, catch-up button and countdown
        /// from the stored fields. Process calls it every second and SetInformation calls it on new
        /// data.
        /// </summary>
        private void RefreshSeasonSummary()
        {
            if (SeasonNameLabel == null || SeasonStateLabel == null)
                return;

            string seasonName = string.IsNullOrWhiteSpace(SeasonName) ? CEnvir.Language.ActivityDialogSeasonNone : SeasonName;
            SeasonNameLabel.Text = seasonName;
            SeasonNameLabel.Hint = seasonName + " | " + string.Format(CEnvir.Language.ActivityDialogSeasonPoints, ActivitySeasonPoints);

            if (SeasonPremiumLabel != null)
            {
                SeasonPremiumLabel.Text = SeasonPremium
                    ? CEnvir.Language.ActivityDialogSeasonPremiumActive
                    : CEnvir.Language.ActivityDialogSeasonPremiumInactive;
                SeasonPremiumLabel.ForeColour = SeasonPremium ? GoodGreen : DimWhite;
            }

            // The level text uses the points needed for the next level. When there are none, it
            // falls back to the season maximum, or 1 if that is also zero or below.
            int requiredPoints = SeasonNextLevelPoints > 0 ? SeasonNextLevelPoints : Math.Max(1, SeasonMaxPoints);
            if (SeasonProgressBack != null && SeasonProgressFill != null)
            {
                // The bar measures points against the whole season maximum, not the next level,
                // and is clamped to 0 to 1. Example: 250 of 1000 points gives 430 × 0.25 = 107.5.
                // Math.Round then rounds half to even, giving 108px.
                double progress = SeasonMaxPoints <= 0 ? 0 : Math.Max(0, Math.Min(1, (double)ActivitySeasonPoints / SeasonMaxPoints));
                int width = (int)Math.Round(SeasonProgressBack.Size.Width * progress);
                SeasonProgressFill.Size = new Size(width, SeasonProgressBack.Size.Height);
            }

            if (SeasonProgressLabel != null)
            {
                // The displayed maximum level is never below the current level.
                SeasonProgressLabel.Text = string.Format(CEnvir.Language.ActivityDialogSeasonLevel, SeasonLevel, Math.Max(SeasonLevel, SeasonMaxLevel), ActivitySeasonPoints, requiredPoints);
            }

            if (SeasonCatchUpButton != null)
            {
                // Catch-up is enabled only while the season is active. When catch-ups are
                // available, the caption shows their count even if the button is disabled.
                SeasonCatchUpButton.Enabled = SeasonActive && SeasonCatchUpAvailable > 0;
                SeasonCatchUpButton.Label.Text = SeasonCatchUpAvailable > 0 ? string.Format(CEnvir.Language.ActivityDialogSeasonCatchUpAvailable, SeasonCatchUpAvailable) : CEnvir.Language.ActivityDialogSeasonCatchUpButton;
            }

            // Only one state is shown, in this order: active (countdown to end), claimable
            // (countdown to claim end), upcoming (countdown to start). Any other case shows
            // inactive and skips the countdown.
            DateTime display;
            string label;
            if (SeasonActive)
            {
                display = SeasonEndDate;
                label = CEnvir.Language.ActivityDialogSeasonEndsIn;
                SeasonStateLabel.ForeColour = GoodGreen;
            }
            else if (SeasonClaimable)
            {
                display = SeasonClaimEndDate;
                label = CEnvir.Language.ActivityDialogSeasonClaimEndsIn;
                SeasonStateLabel.ForeColour = MirGold;
            }
            else if (SeasonUpcoming)
            {
                display = SeasonStartDate;
                label = CEnvir.Language.ActivityDialogSeasonStartsIn;
                SeasonStateLabel.ForeColour = MirGold;
            }
            else
            {
                SeasonStateLabel.Text = CEnvir.Language.ActivityDialogSeasonInactive;
                SeasonStateLabel.Hint = SeasonStateLabel.Text;
                SeasonStateLabel.ForeColour = DimWhite;
                return;
            }

            // DateTime.MinValue is treated as having no date, so the no-time-limit text replaces
            // the countdown.
            if (display == DateTime.MinValue)
            {
                SeasonStateLabel.Text = CEnvir.Language.ActivityDialogSeasonNoTimeLimit;
                SeasonStateLabel.Hint = SeasonStateLabel.Text;
                return;
            }

            // A time that has already passed shows as zero instead of a negative value until the
            // server sends a new state. The hint shows the exact target date and time.
            TimeSpan remaining = display - CEnvir.Now;
            if (remaining < TimeSpan.Zero) remaining = TimeSpan.Zero;
            SeasonStateLabel.Text = string.Format(label, FormatSeasonTime(remaining));
            SeasonStateLabel.Hint = display.ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// Picks the precision from how large the span is. Example: 1 day 3h 20m gives (1, 3, 20),
        /// 2h 5m 9s gives (2, 5, 9), and 42m 7s gives (42, 7) in the minutes format.
        /// </summary>
        private static string FormatSeasonTime(TimeSpan remaining)
        {
            if (remaining.TotalDays >= 1)
                return string.Format(CEnvir.Language.ActivityDialogSeasonTimeDays, (int)remaining.TotalDays, remaining.Hours, remaining.Minutes);
            if (remaining.TotalHours >= 1)
                return string.Format(CEnvir.Language.ActivityDialogSeasonTimeHours, (int)remaining.TotalHours, remaining.Minutes, remaining.Seconds);
            return string.Format(CEnvir.Language.ActivityDialogSeasonTimeMinutes, Math.Max(0, remaining.Minutes), Math.Max(0, remaining.Seconds));
        }

        /// <summary>
        /// Sorts a new copy of the season rewards on every call, including scroll changes, then
        /// fills the seven rows at the current offset in the same way as RefreshTab.
        /// </summary>
        private void RefreshSeasonPass()
        {
            if (SeasonRows == null || SeasonScrollBar == null)
                return;

            // A level of zero or less sorts as int.MaxValue, so rewards without a level go to the
            // end. Ties are ordered by required points, then Track, then Index.
            var list = SeasonRewards.OrderBy(x => x.Level <= 0 ? int.MaxValue : x.Level)
                .ThenBy(x => x.RequiredPoints)
                .ThenBy(x => x.Track)
                .ThenBy(x => x.Index)
                .ToList();

            // The range comes from the reward count. Rows past the end of the list are hidden and
            // their Info cleared.
            SeasonScrollBar.MaxValue = list.Count;
            for (int i = 0; i < SeasonRows.Length; i++)
            {
                int index = i + SeasonScrollBar.Value;
                if (index >= list.Count)
                {
                    SeasonRows[i].Info = null;
                    SeasonRows[i].Visible = false;
                    continue;
                }

                SeasonRows[i].Visible = true;
                SeasonRows[i].Info = list[index];
            }
        }
    }
}
