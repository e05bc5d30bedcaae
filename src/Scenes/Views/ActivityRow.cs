/*
 * Builds two fixed-size list rows for an activity dialog: ActivityRow shows one activity's
 * description, target, capped progress, reward and claim state, and SeasonRewardRow shows one
 * season reward's level, free or premium track, required points and claim state. Each row is
 * driven entirely by its Info property: assigning a new value reruns RefreshInfo, which rewrites
 * every label, hint and colour and picks the status text and Claim button state. A null Info hides
 * the row. Clicking the reward label opens a message box built by BuildPreviewText, the same text
 * used as the whole row's hint. Clicking Claim enqueues a claim packet carrying Info.Index.
 */
using Client.Controls;
using Client.Envir;
using System;
using System.Drawing;
using System.Windows.Forms;
using Library;
using Library.Network.ClientPackets;

namespace Client.Scenes.Views
{
    /// <summary>
    /// Reusable row/card for one activity entry inside the activity scroll list.
    /// A click on the reward label opens a message box with the full preview.
    ///
    /// Fields / layout:
    ///   [NameLabel        ] | [TargetLabel      ]
    ///                      [ProgressLabel] [RewardLabel]
    ///                                     [StatusLabel] [ClaimButton]
    /// </summary>
    public sealed class ActivityRow : DXControl
    {
        // ---------- Palette ----------
        private static readonly Color MirGold   = Color.FromArgb(198, 166, 99);
        /// <summary>
        /// Colours shared by the status, progress and name labels; GoodGreen marks a claimable
        /// state, MirGold an active or locked one, DimWhite a claimed one.
        /// </summary>
        private static readonly Color SoftWhite = Color.FromArgb(235, 235, 235);
        private static readonly Color DimWhite  = Color.FromArgb(165, 165, 165);
        private static readonly Color GoodGreen = Color.FromArgb(120, 220, 120);

        /// <summary>
        /// Backing field for Info; it is changed only through the setter, so each change goes
        /// through RefreshInfo.
        /// </summary>
        private ClientActivityInfo _Info;
        public ClientActivityInfo Info
        {
            get => _Info;
            set
            {
                // Assigning a value that compares equal to the current one skips the refresh, so a
                // caller that changes fields on the same object must assign a different object for
                // the labels to update.
                if (_Info == value) return;
                _Info = value;
                RefreshInfo();
            }
        }

        // ---------- Widgets ----------
        private DXLabel NameLabel;
        private DXLabel TargetLabel;
        private DXLabel ProgressLabel;
        private DXLabel RewardLabel;
        private DXLabel StatusLabel;
        private DXButton ClaimButton;

        /// <summary>
        /// Lays out a 620 by 40 row: a two-line left column for name and target, then progress and
        /// reward in the middle at y 12, and status above Claim on the right.
        /// </summary>
        public ActivityRow()
        {
            Size = new Size(620, 40);
            DrawTexture = true;
            Border = true;
            BorderColour = Color.FromArgb(65, 50, 20);
            BackColour = Color.FromArgb(25, 20, 0);

            // End ellipsis cuts long descriptions to the 260-pixel width; the full text stays
            // reachable through the hint set in RefreshInfo.
            NameLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(8, 4),
                Size = new Size(260, 16),
                ForeColour = SoftWhite,
                DrawFormat = TextFormatFlags.EndEllipsis,
            };

            TargetLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(8, 21),
                Size = new Size(260, 16),
                ForeColour = DimWhite,
                DrawFormat = TextFormatFlags.EndEllipsis,
            };

            // Centred so the "progress/required" text stays aligned between rows of different
            // value widths.
            ProgressLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(280, 12),
                Size = new Size(95, 18),
                ForeColour = MirGold,
                DrawFormat = TextFormatFlags.HorizontalCenter,
            };

            RewardLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(385, 12),
                Size = new Size(125, 18),
                ForeColour = SoftWhite,
                DrawFormat = TextFormatFlags.EndEllipsis,
            };
            // The handler opens the full preview, since this 125-pixel label truncates long reward
            // text.
            RewardLabel.MouseClick += RewardLabel_MouseClick;

            StatusLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                // Top right, above the Claim button.
                Location = new Point(515, 3),
                Size = new Size(90, 16),
                ForeColour = DimWhite,
                DrawFormat = TextFormatFlags.HorizontalCenter,
            };

            // Claim starts with no Info; RefreshInfo sets its Enabled and Visible once Info is
            // assigned.
            ClaimButton = new DXButton
            {
                Parent = this,
                Size = new Size(75, DXControl.SmallButtonHeight),
                // Bottom right.
                Location = new Point(520, 18),
                ButtonType = ButtonType.SmallButton,
            };
            // Button caption comes from the language table, read once at construction.
            ClaimButton.Label.Text = Envir.CEnvir.Language.ActivityDialogClaimButton;
            ClaimButton.MouseClick += ClaimButton_MouseClick;
        }

        /// <summary>
        /// Sends the claim request for this activity; the click itself does not change the row,
        /// which updates only when a new Info is assigned.
        /// </summary>
        private void ClaimButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (Info == null) return;
            // Repeats the rule RefreshInfo uses for enabling the button: only a completed, not yet
            // claimed activity may be claimed.
            if (!Info.Completed || Info.Claimed) return;

            // The server identifies the activity by Info.Index.
            Envir.CEnvir.Enqueue(new ActivityClaim { Index = Info.Index });
        }

        /// <summary>
        /// Shows the same preview text the row uses as its hint, in a modal box with no dialog
        /// action.
        /// </summary>
        private void RewardLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (Info == null) return;

            // Click instead of hover so players can read the preview even when it contains Item text.
            DXMessageBox.Show(BuildPreviewText(), Envir.CEnvir.Language.ActivityDialogRewardPreviewTitle, DialogAction.None);
        }

        /// <summary>
        /// Joins four localised lines (description, target, progress, reward) with a blank line
        /// before the reward; returns an empty string when there is no Info.
        /// </summary>
        private string BuildPreviewText()
        {
            if (Info == null) return "";

            // Required is forced to at least 1, so RequiredAmount 0 displays as "x/1" rather than
            // "x/0".
            long required = Math.Max(1, Info.RequiredAmount);
            // Progress is capped at required for display, e.g. Progress 7 with RequiredAmount 5
            // becomes "5/5".
            long displayedProgress = Math.Min(required, Info.Progress);

            // A blank or whitespace target falls back to the localised "any" text, and a blank
            // reward to "-"; RefreshInfo applies the same fallbacks.
            string target = string.IsNullOrWhiteSpace(Info.TargetText) ? Envir.CEnvir.Language.ActivityDialogTargetAny : Info.TargetText;
            string reward = string.IsNullOrWhiteSpace(Info.RewardText) ? "-" : Info.RewardText;

            return string.Format(Envir.CEnvir.Language.ActivityDialogPreviewActivity, Info.Description) + "\n" +
                string.Format(Envir.CEnvir.Language.ActivityDialogPreviewTarget, target) + "\n" +
                string.Format(Envir.CEnvir.Language.ActivityDialogPreviewProgress, displayedProgress, required) + "\n\n" +
                string.Format(Envir.CEnvir.Language.ActivityDialogPreviewReward, reward);
        }

        /// <summary>
        /// Rewrites all labels and hints from Info; a null Info hides the row and leaves the old
        /// label text in place.
        /// </summary>
        private void RefreshInfo()
        {
            if (Info == null)
            {
                Visible = false;
                return;
            }
            Visible = true;

            string target = string.IsNullOrWhiteSpace(Info.TargetText) ? Envir.CEnvir.Language.ActivityDialogTargetAny : Info.TargetText;
            string reward = string.IsNullOrWhiteSpace(Info.RewardText) ? "-" : Info.RewardText;

            // Description gets a "#" prefix on the name label but not in its hint.
            NameLabel.Text    = "#" + Info.Description;
            TargetLabel.Text  = target;

            // Cap displayed progress at Required; only the DISPLAY is clamped.
            long required = Math.Max(1, Info.RequiredAmount);
            // Example: RequiredAmount 0 and Progress 0 give "0/1"; RequiredAmount 10 and Progress
            // 3 give "3/10".
            long displayedProgress = Math.Min(required, Info.Progress);
            ProgressLabel.Text = $"{displayedProgress}/{required}";

            RewardLabel.Text = reward;

            // Hints carry the untruncated text for labels that end in an ellipsis.
            NameLabel.Hint = Info.Description;
            TargetLabel.Hint = string.Format(Envir.CEnvir.Language.ActivityDialogPreviewTarget, target);
            ProgressLabel.Hint = string.Format(Envir.CEnvir.Language.ActivityDialogPreviewProgress, displayedProgress, required);
            RewardLabel.Hint = string.Format(Envir.CEnvir.Language.ActivityDialogClickPreviewReward, reward);
            // The whole row's hint is the full preview, matching what a reward click shows.
            Hint = BuildPreviewText();

            // Claimed is checked first, so a row both claimed and completed shows as claimed with
            // the button hidden; a completed row shows an enabled button, any other a visible but
            // disabled one.
            if (Info.Claimed)
            {
                StatusLabel.Text = Envir.CEnvir.Language.ActivityDialogStatusClaimed;
                StatusLabel.ForeColour = DimWhite;
                ClaimButton.Enabled = false;
                ClaimButton.Visible = false;
            }
            else if (Info.Completed)
            {
                StatusLabel.Text = Envir.CEnvir.Language.ActivityDialogStatusDone;
                StatusLabel.ForeColour = GoodGreen;
                ClaimButton.Enabled = true;
                ClaimButton.Visible = true;
            }
            else
            {
                StatusLabel.Text = Envir.CEnvir.Language.ActivityDialogStatusActive;
                StatusLabel.ForeColour = MirGold;
                ClaimButton.Enabled = false;
                ClaimButton.Visible = true;
            }

            // Completed (unclaimed) rows: light up the progress in green for a clear state cue.
            if (Info.Completed && !Info.Claimed)
                ProgressLabel.ForeColour = GoodGreen;
            else if (Info.Claimed)
                ProgressLabel.ForeColour = DimWhite;
            else
                ProgressLabel.ForeColour = MirGold;
        }
    }

    /// <summary>
    /// Season reward row. Free and premium rewards are shown in the same list;
    /// rows that need an inactive premium have their claim button disabled.
    /// </summary>
    public sealed class SeasonRewardRow : DXControl
    {
        /// <summary>
        /// Same palette as ActivityRow, repeated in this class; the premium purple is written
        /// inline where used.
        /// </summary>
        private static readonly Color MirGold = Color.FromArgb(198, 166, 99);
        private static readonly Color SoftWhite = Color.FromArgb(235, 235, 235);
        private static readonly Color DimWhite = Color.FromArgb(165, 165, 165);
        private static readonly Color GoodGreen = Color.FromArgb(120, 220, 120);

        /// <summary>
        /// Backing field for Info, changed only through the setter so each change reaches
        /// RefreshInfo.
        /// </summary>
        private ClientActivitySeasonRewardInfo _Info;
        public ClientActivitySeasonRewardInfo Info
        {
            get => _Info;
            set
            {
                // An equal value skips the refresh, as in ActivityRow.
                if (_Info == value) return;
                _Info = value;
                RefreshInfo();
            }
        }

        private DXLabel NameLabel;
        private DXLabel TrackLabel;
        private DXLabel PointsLabel;
        private DXLabel RewardLabel;
        private DXLabel StatusLabel;
        private DXButton ClaimButton;

        /// <summary>
        /// Same 620 by 40 frame as ActivityRow, but with name, track, points and reward on one line
        /// at y 12.
        /// </summary>
        public SeasonRewardRow()
        {
            Size = new Size(620, 40);
            DrawTexture = true;
            Border = true;
            BorderColour = Color.FromArgb(65, 50, 20);
            BackColour = Color.FromArgb(25, 20, 0);

            NameLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(8, 12),
                Size = new Size(205, 18),
                ForeColour = SoftWhite,
                DrawFormat = TextFormatFlags.EndEllipsis,
            };

            // Track text and colour are set per reward in RefreshInfo: purple for premium, green
            // for free.
            TrackLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(215, 12),
                Size = new Size(75, 18),
                ForeColour = MirGold,
                DrawFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter,
            };

            PointsLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(292, 12),
                Size = new Size(75, 18),
                ForeColour = MirGold,
                DrawFormat = TextFormatFlags.HorizontalCenter,
            };

            RewardLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(370, 12),
                Size = new Size(140, 18),
                ForeColour = SoftWhite,
                DrawFormat = TextFormatFlags.EndEllipsis,
            };
            // Opens the full preview, since this label truncates at 140 pixels.
            RewardLabel.MouseClick += RewardLabel_MouseClick;

            StatusLabel = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                Location = new Point(515, 3),
                Size = new Size(90, 16),
                ForeColour = DimWhite,
                DrawFormat = TextFormatFlags.HorizontalCenter,
            };

            ClaimButton = new DXButton
            {
                Parent = this,
                Size = new Size(75, DXControl.SmallButtonHeight),
                Location = new Point(520, 18),
                ButtonType = ButtonType.SmallButton,
            };
            ClaimButton.Label.Text = Envir.CEnvir.Language.ActivityDialogClaimButton;
            ClaimButton.MouseClick += ClaimButton_MouseClick;
        }

        /// <summary>
        /// Sends the claim request for this season reward; the row changes only when a new Info is
        /// assigned.
        /// </summary>
        private void ClaimButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (Info == null) return;
            // The click is refused for a reward that is not unlocked or already claimed.
            if (!Info.Unlocked || Info.Claimed) return;

            // The server identifies the reward by Info.Index.
            Envir.CEnvir.Enqueue(new ActivitySeasonRewardClaim { Index = Info.Index });
        }

        private void RewardLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (Info == null) return;

            // Click instead of hover so long money/item/class-item text remains readable.
            DXMessageBox.Show(BuildPreviewText(), Envir.CEnvir.Language.ActivityDialogSeasonRewardPreviewTitle, DialogAction.None);
        }

        /// <summary>
        /// Builds five localised lines: description, track, required points, status and prize, with
        /// a blank line before the prize; empty when there is no Info.
        /// </summary>
        private string BuildPreviewText()
        {
            if (Info == null) return "";

            // A blank or whitespace reward shows as "-".
            string reward = string.IsNullOrWhiteSpace(Info.RewardText) ? "-" : Info.RewardText;
            string track = Info.Track == SeasonRewardTrack.Premium ? Envir.CEnvir.Language.ActivityDialogSeasonPremiumTrack : Envir.CEnvir.Language.ActivityDialogSeasonFreeTrack;
            // Status precedence matches RefreshInfo: claimed, then premium required without an
            // active premium, then unlocked, then locked.
            string status = Info.Claimed ? Envir.CEnvir.Language.ActivityDialogStatusClaimed :
                (Info.PremiumRequired && !Info.PremiumActive) ? Envir.CEnvir.Language.ActivityDialogStatusPremiumRequired :
                Info.Unlocked ? Envir.CEnvir.Language.ActivityDialogStatusUnlocked : Envir.CEnvir.Language.ActivityDialogStatusLocked;

            return string.Format(Envir.CEnvir.Language.ActivityDialogPreviewSeasonReward, Info.Description) + "\n" +
                string.Format(Envir.CEnvir.Language.ActivityDialogPreviewTrack, track) + "\n" +
                string.Format(Envir.CEnvir.Language.ActivityDialogRequiredPoints, Info.RequiredPoints) + "\n" +
                string.Format(Envir.CEnvir.Language.ActivityDialogPreviewStatus, status) + "\n\n" +
                string.Format(Envir.CEnvir.Language.ActivityDialogPreviewPrize, reward);
        }

        /// <summary>
        /// Rewrites all labels, hints and status from Info; a null Info hides the row.
        /// </summary>
        private void RefreshInfo()
        {
            if (Info == null)
            {
                Visible = false;
                return;
            }
            Visible = true;

            string reward = string.IsNullOrWhiteSpace(Info.RewardText) ? "-" : Info.RewardText;
            // A level above 0 is prefixed, e.g. Level 3 with description "Gold" gives "L3 - Gold";
            // level 0 or below shows the description alone.
            NameLabel.Text = Info.Level > 0 ? $"L{Info.Level} - {Info.Description}" : Info.Description;
            TrackLabel.Text = Info.Track == SeasonRewardTrack.Premium ? Envir.CEnvir.Language.ActivityDialogSeasonPremiumTrack : Envir.CEnvir.Language.ActivityDialogSeasonFreeTrack;
            // Premium rewards use the same purple as the premium-required status below.
            TrackLabel.ForeColour = Info.Track == SeasonRewardTrack.Premium ? Color.FromArgb(190, 140, 240) : GoodGreen;
            // Points text uses a localised suffix format and the hint a longer required-points
            // format.
            PointsLabel.Text = string.Format(Envir.CEnvir.Language.ActivityDialogPointsSuffix, Info.RequiredPoints);
            RewardLabel.Text = reward;

            NameLabel.Hint = Info.Description;
            // Track hint repeats the label text, since the 75-pixel label may be cut off.
            TrackLabel.Hint = TrackLabel.Text;
            PointsLabel.Hint = string.Format(Envir.CEnvir.Language.ActivityDialogRequiredPoints, Info.RequiredPoints);
            RewardLabel.Hint = string.Format(Envir.CEnvir.Language.ActivityDialogClickPreviewReward, reward);
            // The row hint is the full preview, the same text the reward click shows.
            Hint = BuildPreviewText();

            // Example: a premium reward with PremiumRequired true, PremiumActive false and
            // Unlocked true falls into the second branch, showing "premium required" with the
            // button visible but disabled.
            if (Info.Claimed)
            {
                StatusLabel.Text = Envir.CEnvir.Language.ActivityDialogStatusClaimed;
                StatusLabel.ForeColour = DimWhite;
                ClaimButton.Enabled = false;
                ClaimButton.Visible = false;
            }
            else if (Info.PremiumRequired && !Info.PremiumActive)
            {
                StatusLabel.Text = Envir.CEnvir.Language.ActivityDialogStatusPremiumRequired;
                StatusLabel.ForeColour = Color.FromArgb(190, 140, 240);
                ClaimButton.Enabled = false;
                ClaimButton.Visible = true;
            }
            else if (Info.Unlocked)
            {
                StatusLabel.Text = Envir.CEnvir.Language.ActivityDialogStatusUnlocked;
                StatusLabel.ForeColour = GoodGreen;
                ClaimButton.Enabled = true;
                ClaimButton.Visible = true;
            }
            else
            {
                StatusLabel.Text = Envir.CEnvir.Language.ActivityDialogStatusLocked;
                StatusLabel.ForeColour = MirGold;
                ClaimButton.Enabled = false;
                ClaimButton.Visible = true;
            }

            // Points colour follows PointsUnlocked alone, separate from the status branch, so an
            // unclaimable row can still show green points.
            PointsLabel.ForeColour = Info.PointsUnlocked ? GoodGreen : MirGold;
        }
    }
}
