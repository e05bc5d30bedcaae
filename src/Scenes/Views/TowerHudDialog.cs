/*
 * Shows a tower run's state as a small movable panel: floor, timers, monsters, experience and up
 * to six reward item cells. The server sends a TowerHudUpdate snapshot to Update, which stores it
 * with the local time it arrived. Update then shows the window, redraws the labels and rebuilds
 * the reward cells, or hides and resets everything when the snapshot is null or inactive. Process
 * redraws the labels every frame, so countdowns tick locally between snapshots. Each reward cell
 * reads its item from the shared RewardItems array at its own index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.Models;
using Client.UserModels;
using Client.Utils;
using Library;
using Library.Network.ServerPackets;

namespace Client.Scenes.Views
{
    public sealed class TowerHudDialog : DXWindow
    {
        public override WindowType Type
        {
            get { return WindowType.TowerHudBox; }
        }

        public override bool CustomSize
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false; within this class, Visible is changed only by Update.
        /// </summary>
        public override bool AutomaticVisibility
        {
            get { return false; }
        }

        private DXLabel Title, FloorLabel, FloorTimeLabel, MobsLabel, RunTimeLabel, RunLeftLabel, ExpLabel, RewardTitleLabel;
        /// <summary>
        /// RewardCells[i] and RewardItems[i] are paired: each cell is bound to the array through
        /// ItemGrid and its Slot index.
        /// </summary>
        private readonly DXItemCell[] RewardCells = new DXItemCell[RewardSlotCount];
        private readonly ClientUserItem[] RewardItems = new ClientUserItem[RewardSlotCount];
        private const int RewardSlotCount = 6;
        /// <summary>
        /// Info is the last active snapshot, or null when the run is inactive; LastUpdate is the
        /// local time that snapshot arrived and is the base for every countdown.
        /// </summary>
        private TowerHudUpdate Info;
        private DateTime LastUpdate;

        public TowerHudDialog()
        {
            HasTitle = false;
            Movable = true;

            CloseButton.Visible = false;

            Size = new Size(300, 185);

            BackColour = Color.FromArgb(140, 15, 15, 15);
            Border = true;

            // y is a running cursor: 18px after the title, 16px per row and 18px after the
            // experience row. The reward title lands at y = 124, and the cells start at y = 140.
            int y = 8;

            Title = CreateLabel(CEnvir.Language.TowerHudDefaultTitle, 8, y, true);
            Title.ForeColour = Color.FromArgb(198, 166, 99);
            y += 18;

            FloorLabel = CreateLabel(CEnvir.Language.TowerHudFloorEmpty, 8, y);
            y += 16;

            FloorTimeLabel = CreateLabel(CEnvir.Language.TowerHudFloorTimeEmpty, 8, y);
            y += 16;

            MobsLabel = CreateLabel(CEnvir.Language.TowerHudMobsEmpty, 8, y);
            y += 16;

            RunTimeLabel = CreateLabel(CEnvir.Language.TowerHudRunEmpty, 8, y);
            y += 16;

            RunLeftLabel = CreateLabel(CEnvir.Language.TowerHudLeftEmpty, 8, y);
            y += 16;

            ExpLabel = CreateLabel(CEnvir.Language.TowerHudExpEmpty, 8, y);
            y += 18;

            RewardTitleLabel = CreateLabel(CEnvir.Language.TowerHudRewardsEmpty, 8, y);
            y += 16;

            // Cells are spaced 40px apart, at x = 8, 48, 88, 128, 168 and 208, all inside the
            // 300px width.
            for (int i = 0; i < RewardCells.Length; i++)
            {
                RewardCells[i] = new DXItemCell
                {
                    Parent = this,
                    Location = new Point(8 + (i * 40), y),
                    GridType = GridType.None,
                    ItemGrid = RewardItems,
                    Slot = i,
                    ReadOnly = true,
                    AllowLink = false,
                    FixedBorder = true,
                    FixedBorderColour = true,
                    BorderColour = Color.FromArgb(99, 83, 50),
                    HintPosition = HintPosition.Above,
                };
            }
        }

        private DXLabel CreateLabel(string text, int x, int y, bool bold = false)
        {
            return new DXLabel
            {
                Parent = this,
                Location = new Point(x, y),
                Font = new Font(Config.FontName, CEnvir.FontSize(8.5F), bold ? FontStyle.Bold : FontStyle.Regular),
                ForeColour = Color.White,
                Outline = true,
                IsControl = false,
                Text = text,
            };
        }

        public void Update(TowerHudUpdate info)
        {
            if (info == null || !info.Active)
            {
                Info = null;
                Visible = false;
                FloorLabel.Text = CEnvir.Language.TowerHudFloorEmpty;
                FloorTimeLabel.Text = CEnvir.Language.TowerHudFloorTimeEmpty;
                MobsLabel.Text = CEnvir.Language.TowerHudMobsEmpty;
                RunTimeLabel.Text = CEnvir.Language.TowerHudRunEmpty;
                RunLeftLabel.Text = CEnvir.Language.TowerHudLeftEmpty;
                ExpLabel.Text = CEnvir.Language.TowerHudExpEmpty;
                ClearRewardSlots();
                return;
            }

            Info = info;
            // LastUpdate is set before RefreshLabels, so the first draw of a new snapshot uses
            // zero elapsed seconds.
            LastUpdate = CEnvir.Now;
            Visible = true;
            RefreshLabels();
            RefreshRewardSlots();
        }

        public override void Process()
        {
            base.Process();

            if (!Visible || Info == null) return;

            RefreshLabels();
        }

        private void RefreshLabels()
        {
            if (Info == null) return;

            // elapsed is truncated to whole seconds. Example: a snapshot with 90 floor seconds
            // left and 100 run seconds elapsed, redrawn 30.7s later, gives elapsed 30,
            // floorSeconds 60 and runElapsed 130. Clamping keeps the countdowns from going below
            // zero.
            int elapsed = Math.Max(0, (int)(CEnvir.Now - LastUpdate).TotalSeconds);
            int floorSeconds = Math.Max(0, Info.FloorSecondsRemaining - elapsed);
            int runElapsed = Math.Max(0, Info.RunSecondsElapsed + elapsed);
            // A RunSecondsRemaining of zero or less means the run has no limit, and the label
            // shows the no-limit text instead of a countdown.
            int runSeconds = Info.RunSecondsRemaining > 0 ? Math.Max(0, Info.RunSecondsRemaining - elapsed) : 0;

            Title.Text = string.IsNullOrWhiteSpace(Info.TowerName) ? CEnvir.Language.TowerHudDefaultTitle : Info.TowerName;
            FloorLabel.Text = Info.FinalFloor ? string.Format(CEnvir.Language.TowerHudFloorFinalFormat, Info.Floor) : string.Format(CEnvir.Language.TowerHudFloorFormat, Info.Floor);

            // Completed is checked before WaitingNextFloor; both count down with floorSeconds. The
            // last branch tests the raw snapshot value, so a limited floor that has counted down
            // locally shows 00:00 rather than the no-limit text.
            if (Info.Completed)
                FloorTimeLabel.Text = string.Format(CEnvir.Language.TowerHudExitInFormat, FormatTime(floorSeconds));
            else if (Info.WaitingNextFloor)
                FloorTimeLabel.Text = string.Format(CEnvir.Language.TowerHudNextFloorFormat, FormatTime(floorSeconds));
            else
                FloorTimeLabel.Text = Info.FloorSecondsRemaining > 0 ? string.Format(CEnvir.Language.TowerHudFloorTimeFormat, FormatTime(floorSeconds)) : CEnvir.Language.TowerHudFloorTimeNoLimit;

            MobsLabel.Text = string.Format(CEnvir.Language.TowerHudMobsFormat, Info.MonstersRemaining, Info.MonstersTotal);
            RunTimeLabel.Text = string.Format(CEnvir.Language.TowerHudRunFormat, FormatTime(runElapsed));
            RunLeftLabel.Text = Info.RunSecondsRemaining > 0 ? string.Format(CEnvir.Language.TowerHudLeftFormat, FormatTime(runSeconds)) : CEnvir.Language.TowerHudLeftNoLimit;
            ExpLabel.Text = string.Format(CEnvir.Language.TowerHudExpFormat, Info.Experience);
            // Recomputed every frame from RewardItems, so the result matches what
            // RefreshRewardSlots placed in the cells.
            RewardTitleLabel.Text = RewardItems.Any(x => x != null) ? CEnvir.Language.TowerHudRewardsTitle : CEnvir.Language.TowerHudRewardsEmpty;
        }

        private bool HasRewards()
        {
            return Info?.Rewards != null && Info.Rewards.Count > 0;
        }

        /// <summary>
        /// Each array entry is nulled before RefreshItem, so the cell redraws as empty and then
        /// stays hidden.
        /// </summary>
        private void ClearRewardSlots()
        {
            RewardTitleLabel.Text = CEnvir.Language.TowerHudRewardsEmpty;

            for (int i = 0; i < RewardCells.Length; i++)
            {
                RewardItems[i] = null;
                RewardCells[i].Hint = null;
                RewardCells[i].Visible = false;
                RewardCells[i].RefreshItem();
            }
        }

        /// <summary>
        /// Rewards that are null, lack ItemInfo or have a non-positive Amount are skipped without
        /// using a slot. Filling stops after six. Example: rewards [valid, amount 0, valid] fill
        /// slots 0 and 1.
        /// </summary>
        private void RefreshRewardSlots()
        {
            ClearRewardSlots();

            if (!HasRewards()) return;

            int slot = 0;
            foreach (ClientTowerRewardInfo reward in Info.Rewards)
            {
                if (reward?.ItemInfo == null || reward.Amount <= 0) continue;
                if (slot >= RewardCells.Length) break;

                RewardItems[slot] = new ClientUserItem(reward.ItemInfo, reward.Amount);
                RewardCells[slot].Hint = CreateRewardHint(reward);
                RewardCells[slot].Visible = true;
                RewardCells[slot].RefreshItem();

                slot++;
            }

            RewardTitleLabel.Text = slot > 0 ? CEnvir.Language.TowerHudRewardsTitle : CEnvir.Language.TowerHudRewardsEmpty;
        }

        /// <summary>
        /// The hint has three lines: item name with a grouped amount (e.g. "x1,500"), the chance,
        /// and who receives the reward. Any target other than RandomPlayer gets the every-player
        /// text.
        /// </summary>
        private string CreateRewardHint(ClientTowerRewardInfo reward)
        {
            List<string> lines = new List<string>
            {
                $"{reward.ItemInfo.ItemName} x{reward.Amount:#,##0}",
                string.Format(CEnvir.Language.TowerHudChanceFormat, FormatChance(reward.Chance)),
            };

            if (reward.Target == TowerRewardTarget.RandomPlayer)
                lines.Add(CEnvir.Language.TowerHudTargetRandomPlayer);
            else
                lines.Add(CEnvir.Language.TowerHudTargetEveryRewardPlayer);

            return string.Join("\n", lines);
        }

        /// <summary>
        /// chance is in parts per million: 1,000,000 or more shows "100%". 250000 becomes 25 and
        /// shows "25%". 125 becomes 0.0125 and shows "0.0125%". Values below 1% keep up to four
        /// decimals, others up to two.
        /// </summary>
        private string FormatChance(int chance)
        {
            if (chance >= 1000000) return "100%";

            decimal percent = chance / 10000M;
            if (percent >= 1M) return $"{percent:0.##}%";
            return $"{percent:0.####}%";
        }

        /// <summary>
        /// Hours appear only once the time reaches one hour, and they do not wrap at 24. Example:
        /// 3725 gives "01:02:05", 125 gives "02:05", and 90000 gives "25:00:00". Negative input is
        /// treated as zero.
        /// </summary>
        private string FormatTime(int seconds)
        {
            TimeSpan time = TimeSpan.FromSeconds(Math.Max(0, seconds));

            if (time.TotalHours >= 1)
                return $"{(int)time.TotalHours:00}:{time.Minutes:00}:{time.Seconds:00}";

            return $"{time.Minutes:00}:{time.Seconds:00}";
        }
    }
}
