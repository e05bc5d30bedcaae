/*
 * Shows a seven-day reward track, a required amount of time outside safe zones, and up to three
 * active hunt milestones, all filled in from server packets. The constructor sizes the client area
 * and then builds the layout through InitializeDesigner. ReceiveInfo stores each packet value,
 * rebinds every DayRow, and then calls RefreshVisualState and RefreshActiveHuntVisuals.
 * RewardClaimed updates the dialog locally after a successful claim. Process rewrites the
 * countdown or progress line on every frame while the window is visible. Each DayRow only displays
 * one day's reward and a colour state chosen by the dialog.
 */
using Client.Controls;
using Client.Envir;
using Library;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.UserModels;
using Library.Network.ClientPackets;
using Library.Network.ServerPackets;

namespace Client.Scenes.Views
{
    public sealed partial class DailyRewardDialog : DXWindow
    {
        #region Constants

        /// <summary>
        /// Sets the length of Rows and bounds every day loop. InitializeDesigner places indexes 0
        /// to 5 in a grid and index 6 as the wide featured row, so changing this value also means
        /// changing that layout.
        /// </summary>
        private const int Days = 7;
        #endregion

        #region Properties

        public override WindowType Type => WindowType.DailyRewardBox;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => true;

        #endregion

        #region Controls

        #region Main
        private DXControl HeaderPanel;
        private DXLabel InfoLabel;
        private DXLabel NextRewardLabel;
        private DXControl ActiveHuntPanel;
        private DXLabel ActiveHuntTitleLabel;
        private DXLabel ActiveHuntProgressLabel;
        private DXLabel ActiveHuntHintLabel;
        private DXButton ClaimButton;
        private readonly DayRow[] Rows = new DayRow[Days];
        /// <summary>
        /// Three slots, matching the three milestone fields of DailyRewardInfo and bits 0 to 2 of
        /// ActiveHuntRewardMask.
        /// </summary>
        private readonly DXLabel[] ActiveHuntMilestoneLabels = new DXLabel[3];
        /// <summary>
        /// Starts at 1 to match the tier that InitializeDesigner uses for its first binding,
        /// GetDailyReward(day, 1, 0), before any packet arrives.
        /// </summary>
        private int ProgressionTier = 1;
        private readonly int[] ActiveHuntThresholdSeconds = new int[3];
        private readonly int[] ActiveHuntExpPercent = new int[3];
        private readonly int[] ActiveHuntBuffMinutes = new int[3];
        #endregion
        #endregion

        #region Variables
        /// <summary>
        /// A 1-based day number from the server, compared with i + 1 in RefreshVisualState.
        /// </summary>
        private int CurrentDay;
        private bool ClaimedToday;
        private DateTime LastClaimDate;
        /// <summary>
        /// Always LastClaimDate plus one day. Remaining is derived from it and is recomputed each
        /// frame by Process only after today's reward has been claimed.
        /// </summary>
        private DateTime NextRewardTime;
        private TimeSpan Remaining;

        private int Rebirth;
        private int OutsideSafeSeconds;
        /// <summary>
        /// A value of zero or less means there is no outside-safe requirement. The claim button and
        /// the "available" text both test it the same way.
        /// </summary>
        private int RequiredOutsideSafeSeconds;
        private bool ActiveHuntEnabled;
        private int ActiveHuntSeconds;
        /// <summary>
        /// Bit i set means milestone i has been claimed. For example, a mask of 5 (binary 101)
        /// marks milestones 0 and 2.
        /// </summary>
        private int ActiveHuntRewardMask;
        #endregion

        /// <summary>
        /// SetClientSize has to run before InitializeDesigner, because every control position in
        /// the designer is computed from ClientArea.
        /// </summary>
        public DailyRewardDialog()
        {
            TitleLabel.Text = CEnvir.Language.DailyRewardTitle;
            SetClientSize(new Size(430, 408));

            #region UI
            InitializeDesigner();
            #endregion
        }

        #region Methods
        /// <summary>
        /// Copies the packet into fields and clamps counts and milestone values to zero or more.
        /// The tier is clamped to 1 through 13, so 0 becomes 1 and 20 becomes 13. Rows are rebound
        /// before RefreshVisualState recolours them, so both the reward text and the state reflect
        /// the new packet.
        /// </summary>
        public void ReceiveInfo(DailyRewardInfo p)
        {
            CurrentDay = p.DayIndex;
            ClaimedToday = p.Claimed;
            LastClaimDate = p.LastClaimDate;
            ProgressionTier = Math.Max(1, Math.Min(13, p.ProgressionTier));
            Rebirth = p.Rebirth;
            OutsideSafeSeconds = Math.Max(0, p.OutsideSafeSeconds);
            RequiredOutsideSafeSeconds = Math.Max(0, p.RequiredOutsideSafeSeconds);
            ActiveHuntEnabled = p.ActiveHuntEnabled;
            ActiveHuntSeconds = Math.Max(0, p.ActiveHuntSeconds);
            ActiveHuntRewardMask = p.ActiveHuntRewardMask;
            ActiveHuntThresholdSeconds[0] = Math.Max(0, p.ActiveHuntMilestone1Seconds);
            ActiveHuntExpPercent[0] = Math.Max(0, p.ActiveHuntMilestone1ExpPercent);
            ActiveHuntBuffMinutes[0] = Math.Max(0, p.ActiveHuntMilestone1BuffMinutes);
            ActiveHuntThresholdSeconds[1] = Math.Max(0, p.ActiveHuntMilestone2Seconds);
            ActiveHuntExpPercent[1] = Math.Max(0, p.ActiveHuntMilestone2ExpPercent);
            ActiveHuntBuffMinutes[1] = Math.Max(0, p.ActiveHuntMilestone2BuffMinutes);
            ActiveHuntThresholdSeconds[2] = Math.Max(0, p.ActiveHuntMilestone3Seconds);
            ActiveHuntExpPercent[2] = Math.Max(0, p.ActiveHuntMilestone3ExpPercent);
            ActiveHuntBuffMinutes[2] = Math.Max(0, p.ActiveHuntMilestone3BuffMinutes);

            // Worked out once here and passed to each row, so the rows skip their own Config
            // lookup.
            bool polishLanguage = string.Equals(Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);
            for (int i = 0; i < Days; i++)
                Rows[i].BindToRewardEntry(Library.Globals.GetDailyReward(i + 1, ProgressionTier, Rebirth), polishLanguage);

            InfoLabel.Text = ClaimedToday ? string.Format(CEnvir.Language.DailyRewardTodayClaimedFormat, CurrentDay) : string.Format(CEnvir.Language.DailyRewardTodayFormat, CurrentDay);

            // The countdown target is one day after the server's last claim date, whatever time of
            // day that date carries.
            NextRewardTime = LastClaimDate.AddDays(1);
            Remaining = NextRewardTime - DateTime.Now;
            RefreshVisualState();
            RefreshActiveHuntVisuals();

            // Opens the window only when the packet asks for it. If the window is already shown,
            // it is left as it is and not brought to the front again.
            if (p.OpenDialog && !Visible)
            {
                Visible = true;
                BringToFront();
            }
        }

        /// <summary>
        /// Applies a claim without waiting for a new info packet. The claim date is set to local
        /// midnight today, so the countdown runs to the next local midnight. CurrentDay is left
        /// unchanged, and a DayIndex outside 1 to 7 skips the row update but still rewrites the
        /// header.
        /// </summary>
        public void RewardClaimed(DailyRewardClaimed p)
        {
            ClaimedToday = true;
            ClaimButton.Enabled = false;
            LastClaimDate = DateTime.Now.Date;
            NextRewardTime = LastClaimDate.AddDays(1);
            Remaining = NextRewardTime - DateTime.Now;
            int rowIndex = p.DayIndex - 1;
            if (rowIndex >= 0 && rowIndex < Days) Rows[rowIndex].SetState(DayRowState.PastClaimed);
            InfoLabel.Text = string.Format(CEnvir.Language.DailyRewardTodayClaimedFormat, p.DayIndex);
        }

        /// <summary>
        /// Reapplies the language-dependent strings and rebinds the rows from the stored tier and
        /// rebirth. No server data is needed, so this can run at any time after the dialog has been
        /// constructed.
        /// </summary>
        public void RefreshLanguage()
        {
            TitleLabel.Text = CEnvir.Language.DailyRewardTitle;
            ClaimButton.Label.Text = CEnvir.Language.DailyRewardClaimButton;
            ActiveHuntTitleLabel.Text = CEnvir.Language.DailyRewardActiveHuntTitle;
            ActiveHuntHintLabel.Text = CEnvir.Language.DailyRewardActiveHuntHint;
            bool polishLanguage = string.Equals(Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);
            for (int i = 0; i < Days; i++)
                Rows[i].BindToRewardEntry(Globals.GetDailyReward(i + 1, ProgressionTier, Rebirth), polishLanguage);
            InfoLabel.Text = ClaimedToday ? string.Format(CEnvir.Language.DailyRewardTodayClaimedFormat, CurrentDay) : string.Format(CEnvir.Language.DailyRewardTodayFormat, CurrentDay);
            RefreshVisualState();
            RefreshActiveHuntVisuals();
        }

        /// <summary>
        /// Rounds down to whole minutes and prints hours with no day rollover. For example, 5400
        /// gives "1h30m", 7200 gives "2h", 3661 gives "1h01m", 90000 gives "25h", and negative
        /// values give "0h".
        /// </summary>
        private static string FormatActiveHuntThreshold(int seconds)
        {
            TimeSpan value = TimeSpan.FromSeconds(Math.Max(0, seconds));
            int totalHours = (int)value.TotalHours;
            return value.Minutes == 0 ? $"{totalHours}h" : $"{totalHours}h{value.Minutes:D2}m";
        }

        /// <summary>
        /// Hides the whole panel when active hunt is turned off, and leaves the labels inside it
        /// untouched.
        /// </summary>
        private void RefreshActiveHuntVisuals()
        {
            ActiveHuntPanel.Visible = ActiveHuntEnabled;
            if (!ActiveHuntEnabled) return;

            // The largest threshold is treated as the goal. With thresholds 3600, 7200 and 10800
            // and 12000 seconds hunted, the text shows 3h00 of 3h00. If every threshold is zero,
            // the hunted time is shown uncapped against a target of 0.
            int finalThreshold = ActiveHuntThresholdSeconds.Max();
            TimeSpan current = TimeSpan.FromSeconds(finalThreshold > 0 ? Math.Min(ActiveHuntSeconds, finalThreshold) : ActiveHuntSeconds);
            TimeSpan target = TimeSpan.FromSeconds(Math.Max(0, finalThreshold));
            ActiveHuntProgressLabel.Text = string.Format(CEnvir.Language.DailyRewardActiveHuntProgressFormat, (int)current.TotalHours, current.Minutes, (int)target.TotalHours, target.Minutes);

            for (int i = 0; i < ActiveHuntMilestoneLabels.Length; i++)
            {
                // A milestone is shown only when its threshold, experience percent and buff
                // minutes are all positive. This allows the server to disable a slot by sending
                // zeros.
                bool visible = ActiveHuntThresholdSeconds[i] > 0 && ActiveHuntExpPercent[i] > 0 && ActiveHuntBuffMinutes[i] > 0;
                ActiveHuntMilestoneLabels[i].Visible = visible;
                if (!visible) continue;
                bool claimed = (ActiveHuntRewardMask & (1 << i)) != 0;
                ActiveHuntMilestoneLabels[i].Text = string.Format(
                    CEnvir.Language.DailyRewardActiveHuntMilestoneFormat,
                    FormatActiveHuntThreshold(ActiveHuntThresholdSeconds[i]),
                    ActiveHuntExpPercent[i],
                    ActiveHuntBuffMinutes[i],
                    claimed ? "[OK]" : "[ ]");
                ActiveHuntMilestoneLabels[i].ForeColour = claimed
                    ? Color.FromArgb(145, 240, 150)
                    : Color.FromArgb(210, 200, 165);
            }
        }

        /// <summary>
        /// Each row's state comes only from its position relative to CurrentDay. For example, with
        /// CurrentDay 3 and not yet claimed, days 1 and 2 show claimed, day 3 shows available and
        /// days 4 to 7 show locked. If CurrentDay is 0, every row is locked.
        /// </summary>
        private void RefreshVisualState()
        {
            for (int i = 0; i < Days; i++)
            {
                int day = i + 1;
                if (day < CurrentDay)
                    Rows[i].SetState(DayRowState.PastClaimed);
                else if (day == CurrentDay)
                    Rows[i].SetState(ClaimedToday ? DayRowState.PastClaimed : DayRowState.TodayAvailable);
                else
                    Rows[i].SetState(DayRowState.FutureLocked);
            }
            // The button needs both conditions: today is still unclaimed, and the outside-safe
            // requirement is either absent or met by the last reported seconds.
            ClaimButton.Enabled = !ClaimedToday && (RequiredOutsideSafeSeconds <= 0 || OutsideSafeSeconds >= RequiredOutsideSafeSeconds);
        }

        /// <summary>
        /// Runs every frame. base.Process goes first, and the hidden case returns early so label
        /// text is not rebuilt for a window nobody sees.
        /// </summary>
        public override void Process()
        {
            base.Process();

            if (!Visible) return;

            if (!ClaimedToday)
            {
                // OutsideSafeSeconds is not advanced locally, so this progress only changes when a
                // new DailyRewardInfo arrives.
                if (RequiredOutsideSafeSeconds <= 0 || OutsideSafeSeconds >= RequiredOutsideSafeSeconds)
                {
                    NextRewardLabel.Text = CEnvir.Language.DailyRewardAvailable;
                }
                else
                {
                    // Split into hours and minutes for the format string. For example, 5400
                    // seconds out of 7200 passes 1, 30, 2, 0.
                    TimeSpan current = TimeSpan.FromSeconds(Math.Min(OutsideSafeSeconds, RequiredOutsideSafeSeconds));
                    TimeSpan required = TimeSpan.FromSeconds(RequiredOutsideSafeSeconds);
                    NextRewardLabel.Text = string.Format(CEnvir.Language.DailyRewardOutsideSafeProgressFormat,
                        (int)current.TotalHours, current.Minutes,
                        (int)required.TotalHours, required.Minutes);
                }
            }
            else
            {
                // Recomputed each frame against the local clock. Once the next reward time has
                // passed, the text switches to "available", even though ClaimedToday stays true
                // until the server sends new info.
                Remaining = NextRewardTime - DateTime.Now;
                if (Remaining.TotalSeconds <= 0)
                {
                    NextRewardLabel.Text = CEnvir.Language.DailyRewardAvailable;
                }
                else
                    NextRewardLabel.Text = string.Format(CEnvir.Language.DailyRewardNextTimeFormat, Remaining.Hours, Remaining.Minutes, Remaining.Seconds);
            }
        }

        #region Nested: DayRow
        /// <summary>
        /// The three visual states a row can take. SetState maps each one to colours, status text
        /// and icon opacity.
        /// </summary>
        private enum DayRowState { FutureLocked, TodayAvailable, PastClaimed }

        /// <summary>
        /// A single day's cell: a background panel, the day title, an item icon, the reward name
        /// and a status line. The dialog owns its state and decides when it is rebound.
        /// </summary>
        private sealed class DayRow : DXControl
        {
            private readonly int Day;
            private readonly bool Featured;

            private DXControl BackPanel;
            private DXLabel DayLabel;
            private DXLabel RewardLabel;
            private DXLabel StatusLabel;
            private DXItemCell IconCell;
            private ClientUserItem[] _grid;

            public DayRow(int day, Size size, bool featured = false)
            {
                Day = day;
                Featured = featured;
                Size = size;

                // Created first and sized to the whole row. SetState recolours its background and
                // border to show the row's state.
                BackPanel = new DXControl { Parent = this, Size = Size, Border = true, DrawTexture = true, BackColour = Color.FromArgb(24, 20, 16), BorderColour = Color.FromArgb(70, 70, 70) };

                DayLabel = new DXLabel { Parent = this, Location = new Point(6, 3), ForeColour = Color.White, Font = new Font(Config.FontName, featured ? 9.5F : 9F, FontStyle.Bold), Text = string.Format(CEnvir.Language.DailyRewardDayFormat, Day) };
                IconCell = new DXItemCell { Parent = this, Location = new Point(8, 17), Size = new Size(30, 30), ReadOnly = true };
                RewardLabel = new DXLabel { Parent = this, Location = new Point(43, 17), AutoSize = false, Size = new Size(Size.Width - 49, 15), ForeColour = Color.White, Font = new Font(Config.FontName, featured ? 9F : 8.5F, featured ? FontStyle.Bold : FontStyle.Regular), Text = "-" };
                StatusLabel = new DXLabel { Parent = this, Location = new Point(43, 32), AutoSize = false, Size = new Size(Size.Width - 49, 13), ForeColour = Color.Silver, Font = new Font(Config.FontName, 7.5F, FontStyle.Regular), Text = "" };
            }

            /// <summary>
            /// A null entry resets the reward text to "-" and clears the icon. If no item matches
            /// IconItemName, including when ItemInfoList is null, the display name stays but the
            /// icon is cleared.
            /// </summary>
            public void BindToRewardEntry(Library.Globals.DailyRewardEntry entry, bool? polishOverride = null)
            {
                if (entry == null)
                {
                    RewardLabel.Text = "-";
                    IconCell.ItemGrid = null;
                    return;
                }

                // When no override is given, the row falls back to comparing Config.Language with
                // "Polish" on its own, which is how InitializeDesigner calls it.
                bool polishLanguage = polishOverride ?? string.Equals(Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);
                RewardLabel.Text = entry.GetDisplayName(polishLanguage);

                Library.SystemModels.ItemInfo iconInfo = Library.Globals.ItemInfoList?.Binding.FirstOrDefault(x => string.Equals(x.ItemName, entry.IconItemName, StringComparison.OrdinalIgnoreCase));
                if (iconInfo == null)
                {
                    IconCell.ItemGrid = null;
                    return;
                }

                // The stack count comes from the component whose name matches the icon item, and
                // defaults to 1 when there is no match. A zero or negative amount is raised to 1
                // below.
                int amount = entry.Components?.FirstOrDefault(x => string.Equals(x.ItemName, entry.IconItemName, StringComparison.OrdinalIgnoreCase))?.Amount ?? 1;
                // A fresh one-slot grid is created on every bind, so the item from a previous
                // binding is not reused in the cell.
                _grid = new ClientUserItem[1];
                IconCell.GridType = GridType.None;
                IconCell.ItemGrid = _grid;
                IconCell.Slot = 0;
                IconCell.Item = new ClientUserItem(iconInfo, Math.Max(1, amount));
            }

            /// <summary>
            /// Changes only colours, status text and icon opacity, and leaves the bound reward
            /// alone. Opacity is 0.5 for locked rows, 1 for today's row and 0.4 for claimed rows.
            /// Any value outside these three cases changes nothing.
            /// </summary>
            public void SetState(DayRowState state)
            {
                switch (state)
                {
                    case DayRowState.FutureLocked:
                        DayLabel.ForeColour = Color.FromArgb(210, 125, 115);
                        RewardLabel.ForeColour = Color.FromArgb(205, 155, 145);
                        BackPanel.BackColour = Color.FromArgb(34, 20, 20);
                        BackPanel.BorderColour = Color.FromArgb(105, 55, 55);
                        StatusLabel.Text = CEnvir.Language.DailyRewardStatusLocked;
                        StatusLabel.ForeColour = Color.FromArgb(215, 110, 105);
                        IconCell.Opacity = 0.5F;
                        break;
                    case DayRowState.TodayAvailable:
                        DayLabel.ForeColour = Color.FromArgb(125, 255, 135);
                        RewardLabel.ForeColour = Color.FromArgb(160, 255, 165);
                        BackPanel.BackColour = Color.FromArgb(20, 42, 24);
                        BackPanel.BorderColour = Color.FromArgb(65, 180, 75);
                        StatusLabel.Text = CEnvir.Language.DailyRewardStatusAvailable;
                        StatusLabel.ForeColour = Color.FromArgb(155, 255, 160);
                        IconCell.Opacity = 1F;
                        break;
                    case DayRowState.PastClaimed:
                        DayLabel.ForeColour = Color.FromArgb(190, 165, 125);
                        RewardLabel.ForeColour = Color.FromArgb(185, 170, 145);
                        BackPanel.BackColour = Color.FromArgb(31, 27, 21);
                        BackPanel.BorderColour = Color.FromArgb(115, 92, 60);
                        StatusLabel.Text = CEnvir.Language.DailyRewardStatusClaimed;
                        StatusLabel.ForeColour = Color.FromArgb(195, 175, 140);
                        IconCell.Opacity = 0.4F;
                        break;
                }
            }
        }
        #endregion
        #endregion
    }
}
