/*
 * Shows the player's current horse and a stable of unlockable horses in one two-tab window. The
 * Horse tab is rebuilt every 200 ms from the player's horse buff. It unpacks type, level and
 * experience from the buff's Extra value, lists the buff's stats in a scrollable two-column panel
 * and plays a mount animation. The Stable tab has one button per progression gate and shows the
 * chosen horse's status, requirements, base stats and preview. It can send a select request only
 * while the window is open in stable management mode, which OpenStableManagement sets and hiding
 * the window clears. Feed and rename actions either send packets or report a problem in chat.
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
using Library;
using Library.Network.ClientPackets;
using Shared.Envir;
using Shared.Rendering;

namespace Client.Scenes.Views
{
    /// <summary>
    /// A fixed-size window with no window type, so it is not saved or shown by the automatic
    /// visibility handling that the overridden properties turn off. Its constructor builds both
    /// tabs, and the window starts hidden.
    /// </summary>
    public sealed class HorseDialog : DXWindow
    {
        public override WindowType Type
        {
            get { return WindowType.None; }
        }

        public override bool CustomSize
        {
            get { return false; }
        }

        public override bool AutomaticVisibility
        {
            get { return false; }
        }

        /// <summary>
        /// Reads through to the game's shared equipment array on every access, so the rune cells
        /// below work on the same item slots as the rest of the client.
        /// </summary>
        public Library.ClientUserItem[] Equipment { get { return GameScene.Game.Equipment; } }

        /// <summary>
        /// True only between OpenStableManagement and the next time the window is hidden. It is the
        /// only thing that enables the stable's select button.
        /// </summary>
        public bool StableManagementMode { get; private set; }

        private DXTabControl Tabs;
        private DXTab HorseTab;
        private DXTab StableTab;

        private DXControl PortraitFrame;
        private DXAnimatedControl HorseAnim;
        private DXControl NameBar;
        private DXLabel NameLabel;

        private DXControl InfoBlock;
        private DXLabel LevelTitle, LevelValue;
        private DXLabel ExpTitle;
        private MirLibrary _gameInter;
        private DXControl ExpFrame;
        private DXControl ExperienceFill;
        private DXLabel ExperienceLabel;
        /// <summary>
        /// Fill fraction for the experience bar, clamped to 0..1 when it is set and again when it
        /// is drawn.
        /// </summary>
        private float _expPercent;

        private DXLabel StatsHeader;
        private DXControl StatsSeparator;

        private DXControl StatsPanel;
        private DXVScrollBar StatsScroll;
        private DXLabel[] StatLeft;
        private DXLabel[] StatRight;

        private DXControl ScalingBox;
        private DXLabel ScalingTitle, ScalingText;

        /// <summary>
        /// Height of one stat row. BuildHorseTab replaces it with the measured text height, never
        /// going below 14.
        /// </summary>
        private int _rowHeight = 14;
        /// <summary>
        /// Number of stat rows that fit in the panel. SetupScroll recomputes it, and
        /// RefreshStatRows uses it to decide which labels get text.
        /// </summary>
        private int _visibleRows = 8;

        private DXControl RunesBox;
        private DXLabel RunesHeader;
        /// <summary>
        /// Three equipment cells for equipment slots 26, 27 and 28, created in BuildHorseTab.
        /// </summary>
        public DXItemCell[] RuneGrid = new DXItemCell[3];

        private DXButton FeedButton, RenameButton;

        private DXControl StablePreviewFrame;
        private DXAnimatedControl StableHorseAnim;
        private DXLabel StableNameLabel;
        private DXLabel StableStatusLabel;
        private DXLabel StableRequirementLabel;
        private DXLabel StableStatsLabel;
        private DXLabel StableStatsRightLabel;
        private DXLabel StableHintLabel;
        private DXLabel StableAccessLabel;
        private DXButton StableSelectButton;
        /// <summary>
        /// Keyed by horse type, one entry per progression gate. RefreshCollection recolours and
        /// relabels these on every refresh.
        /// </summary>
        private readonly Dictionary<HorseType, DXButton> StableButtons = new Dictionary<HorseType, DXButton>();
        private readonly Dictionary<HorseType, DXLabel> StableButtonStatusLabels = new Dictionary<HorseType, DXLabel>();
        /// <summary>
        /// The horse buff's stats split into label/value pairs, and the list the stat rows scroll
        /// over.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _statPairs = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// The horse shown in the stable preview. It may differ from the horse actually stabled,
        /// and RefreshCollection resets it when it holds None or an undefined enum value.
        /// </summary>
        private HorseType _selectedStableHorse = HorseType.Brown;

        /// <summary>
        /// Earliest time Process may rebuild the Horse tab again.
        /// </summary>
        private DateTime _nextUpdate;
        /// <summary>
        /// Appears only in the rename button text and the rename prompt; the rename packet carries
        /// no amount.
        /// </summary>
        private const long RenameCostIntegral = 100;
        /// <summary>
        /// Upper clamp for the experience value unpacked from the buff, and the divisor for the bar
        /// percentage.
        /// </summary>
        private const int MaxHorseExperience = 10000;
        /// <summary>
        /// Image-index stride between horse colours in the animation library. Horse enum value n
        /// starts (n-1)*5000 images after the base mount frames.
        /// </summary>
        private const int HorseColorBlockSize = 5000;

        /// <summary>
        /// Per-level bonus fraction shown in the scaling text. Level 1 shows 0%, and each further
        /// level adds 15%.
        /// </summary>
        private const decimal BonusPerLevel = 0.15m;

        /// <summary>
        /// Builds the tab control with two equally sized tabs placed 24 pixels down to leave room
        /// for the tab buttons. The tabs are filled in by the two Build methods before the window
        /// is hidden.
        /// </summary>
        public HorseDialog()
        {
            HasTitle = true;
            TitleLabel.Text = CEnvir.Language.HorseDialogTitle;
            Text = CEnvir.Language.HorseDialogWindowText;

            Movable = true;
            Border = true;
            Opacity = 0.95f;
            Size = new Size(400, 440);

            Tabs = new DXTabControl
            {
                Parent = this,
                Location = new Point(10, 30),
                Size = new Size(Size.Width - 20, Size.Height - 40)
            };

            HorseTab = new DXTab
            {
                Parent = Tabs,
                Location = new Point(0, 24),
                Size = new Size(Tabs.Size.Width, Tabs.Size.Height - 24),
                BackColour = Color.Empty,
                Border = false
            };
            HorseTab.TabButton.Label.Text = CEnvir.Language.HorseDialogHorseTab;

            StableTab = new DXTab
            {
                Parent = Tabs,
                Location = new Point(0, 24),
                Size = new Size(Tabs.Size.Width, Tabs.Size.Height - 24),
                BackColour = Color.Empty,
                Border = false
            };
            StableTab.TabButton.Label.Text = CEnvir.Language.HorseDialogStableTab;

            // Both tabs must exist before these run, because each builder sizes its controls from
            // its tab's Size.
            BuildHorseTab();
            BuildStableTab();

            // Set last so the window stays hidden until something opens it.
            Visible = false;
        }

        private static Color Gold { get { return Color.FromArgb(198, 166, 99); } }
        private static Color WarmGold { get { return Color.FromArgb(210, 180, 110); } }
        private static Color GreenTitle { get { return Color.FromArgb(140, 220, 140); } }
        private static Color DarkBack { get { return Color.FromArgb(70, 0, 0, 0); } }

        /// <summary>
        /// Lays out a left column of horse buttons, each with a small status label under it. The
        /// right side holds a preview frame, name, status, requirement and two stat columns, plus a
        /// hint, an access notice and the select button at the bottom.
        /// </summary>
        private void BuildStableTab()
        {
            const int left = 12;
            const int buttonWidth = 140;
            int buttonHeight = SmallButtonHeight;
            const int gap = 47;

            // One button per gate, in gate order, stacked 47 pixels apart. The status label sits
            // two pixels below each button.
            for (int i = 0; i < HorseProgressionRules.Gates.Count; i++)
            {
                // Copied into a local so each click handler keeps its own horse; the loop variable
                // i is shared by every lambda.
                HorseType capture = HorseProgressionRules.Gates[i].Horse;
                DXButton button = new DXButton
                {
                    Parent = StableTab,
                    Location = new Point(left, 12 + i * gap),
                    Size = new Size(buttonWidth, buttonHeight),
                    ButtonType = ButtonType.SmallButton
                };
                DXLabel statusLabel = new DXLabel
                {
                    Parent = StableTab,
                    Location = new Point(left, 12 + i * gap + buttonHeight + 2),
                    Size = new Size(buttonWidth, 16),
                    AutoSize = false,
                    Outline = true,
                    OutlineColour = Color.Black,
                    DrawFormat = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter,
                    Font = new Font(Config.FontName, CEnvir.FontSize(7F))
                };
                // Clicking only changes which horse is previewed, then redraws the stable. Nothing
                // is sent to the server here.
                button.MouseClick += (o, e) =>
                {
                    _selectedStableHorse = capture;
                    RefreshCollection();
                };
                StableButtons[capture] = button;
                StableButtonStatusLabels[capture] = statusLabel;
            }

            // With the tab 380 pixels wide, the preview column is 380 - 160 - 12 = 208 pixels
            // wide.
            const int previewX = 160;
            int previewW = StableTab.Size.Width - previewX - 12;

            StablePreviewFrame = new DXControl
            {
                Parent = StableTab,
                Location = new Point(previewX, 12),
                Size = new Size(previewW, 128),
                Border = true,
                BackColour = DarkBack
            };

            StableHorseAnim = new DXAnimatedControl
            {
                Parent = StablePreviewFrame,
                LibraryFile = LibraryFile.ProgUse,
                Animated = true,
                Loop = true,
                UseOffSet = true,
                Visible = false
            };

            StableNameLabel = new DXLabel
            {
                Parent = StableTab,
                Location = new Point(previewX, 145),
                Size = new Size(previewW, 20),
                AutoSize = false,
                ForeColour = WarmGold,
                Outline = true,
                OutlineColour = Color.Black,
                Font = new Font(Config.FontName, CEnvir.FontSize(10F), FontStyle.Bold),
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
            };

            StableStatusLabel = new DXLabel
            {
                Parent = StableTab,
                Location = new Point(previewX, 166),
                Size = new Size(previewW, 18),
                AutoSize = false,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
            };

            StableRequirementLabel = new DXLabel
            {
                Parent = StableTab,
                Location = new Point(previewX, 186),
                Size = new Size(previewW, 18),
                AutoSize = false,
                ForeColour = Color.Gainsboro,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
            };

            // The base stats are split into two labels side by side. With a 208-pixel column, each
            // is 101 pixels wide with a 6-pixel gap.
            int halfW = previewW / 2;

            StableStatsLabel = new DXLabel
            {
                Parent = StableTab,
                Location = new Point(previewX, 208),
                Size = new Size(halfW - 3, 72),
                AutoSize = false,
                ForeColour = Color.Gainsboro,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.Left | TextFormatFlags.Top,
                Font = new Font(Config.FontName, CEnvir.FontSize(6F), FontStyle.Bold)
            };

            StableStatsRightLabel = new DXLabel
            {
                Parent = StableTab,
                Location = new Point(previewX + halfW + 3, 208),
                Size = new Size(previewW - halfW - 3, 72),
                AutoSize = false,
                ForeColour = Color.Gainsboro,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.Left | TextFormatFlags.Top,
                Font = new Font(Config.FontName, CEnvir.FontSize(6F), FontStyle.Bold)
            };

            StableHintLabel = new DXLabel
            {
                Parent = StableTab,
                Location = new Point(previewX, 284),
                Size = new Size(previewW, 52),
                AutoSize = false,
                ForeColour = Color.Silver,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.Left | TextFormatFlags.WordBreak,
                Font = new Font(Config.FontName, CEnvir.FontSize(7F)),
                Text = CEnvir.Language.HorseDialogCaptureHint
            };

            StableAccessLabel = new DXLabel
            {
                Parent = StableTab,
                Location = new Point(left, 302),
                Size = new Size(buttonWidth, 42),
                AutoSize = false,
                ForeColour = Color.Silver,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak,
                Font = new Font(Config.FontName, CEnvir.FontSize(7F)),
                Text = CEnvir.Language.HorseDialogManageAtNpc
            };

            // Anchored 10 pixels above the bottom of the stable tab, spanning the preview column.
            StableSelectButton = new DXButton
            {
                Parent = StableTab,
                Location = new Point(previewX, StableTab.Size.Height - SmallButtonHeight - 10),
                Size = new Size(previewW, SmallButtonHeight),
                ButtonType = ButtonType.SmallButton,
                Label =
                {
                    Text = CEnvir.Language.HorseDialogSelectButton,
                    ForeColour = WarmGold
                }
            };
            // Checks Enabled and the management mode again at click time, so a click can only send
            // the request when RefreshCollection would allow it.
            StableSelectButton.MouseClick += (o, e) =>
            {
                if (!StableSelectButton.Enabled || !StableManagementMode)
                    return;

                CEnvir.Enqueue(new HorseSelect { Horse = _selectedStableHorse });
            };
        }

        /// <summary>
        /// Redraws the whole stable tab from the user's unlock mask and stabled horse. It is called
        /// on every show, on each horse-button click and by OpenStableManagement. With no user,
        /// every horse is treated as locked and none as stabled.
        /// </summary>
        public void RefreshCollection()
        {
            // Returns early when no gate buttons were built, since every label below belongs to
            // them.
            if (StableButtons == null || StableButtons.Count == 0)
                return;

            UserObject user = MapObject.User;
            int unlockedMask = user != null ? user.HorseUnlockMask : 0;
            HorseType stableHorse = user != null ? user.StableHorse : HorseType.None;

            // Falls back to the stabled horse, or to Brown when nothing is stabled, if the
            // selection is None or not a defined HorseType.
            if (!Enum.IsDefined(typeof(HorseType), _selectedStableHorse) || _selectedStableHorse == HorseType.None)
                _selectedStableHorse = stableHorse != HorseType.None ? stableHorse : HorseType.Brown;

            // Each button shows the horse name. Its colour and status label read gold for the
            // stabled horse, light green for other unlocked horses and gray for locked ones.
            foreach (KeyValuePair<HorseType, DXButton> pair in StableButtons)
            {
                bool unlocked = HorseProgressionRules.IsUnlocked(unlockedMask, pair.Key);
                bool selected = stableHorse == pair.Key;
                string statusText = selected ? CEnvir.Language.HorseDialogSelected : (unlocked ? CEnvir.Language.HorseDialogOwned : CEnvir.Language.HorseDialogLocked);
                pair.Value.Label.Text = GetHorseName(pair.Key);
                pair.Value.Label.ForeColour = selected ? WarmGold : (unlocked ? Color.LightGreen : Color.Gray);

                DXLabel statusLabel;
                if (StableButtonStatusLabels.TryGetValue(pair.Key, out statusLabel))
                {
                    statusLabel.Text = statusText;
                    statusLabel.ForeColour = selected ? WarmGold : (unlocked ? Color.LightGreen : Color.Gray);
                }
            }

            // The detail area uses the same selected/owned/locked order, but shows locked in
            // IndianRed instead of gray.
            bool selectedUnlocked = HorseProgressionRules.IsUnlocked(unlockedMask, _selectedStableHorse);
            bool selectedCurrent = stableHorse == _selectedStableHorse;
            HorseProgressionGate gate = HorseProgressionRules.GetGate(_selectedStableHorse);

            StableNameLabel.Text = GetHorseName(_selectedStableHorse);
            StableStatusLabel.Text = selectedCurrent ? CEnvir.Language.HorseDialogSelected : (selectedUnlocked ? CEnvir.Language.HorseDialogOwned : CEnvir.Language.HorseDialogLocked);
            StableStatusLabel.ForeColour = selectedCurrent ? WarmGold : (selectedUnlocked ? Color.LightGreen : Color.IndianRed);
            StableRequirementLabel.Text = string.Format(CEnvir.Language.HorseDialogRequirementFormat, gate.MinimumRebirth, gate.MinimumLevel);
            string leftCol, rightCol;
            BuildStableStatsText(HorseProgressionRules.GetBaseStats(_selectedStableHorse), out leftCol, out rightCol);
            StableStatsLabel.Text = leftCol;
            StableStatsRightLabel.Text = rightCol;

            StableHintLabel.Text = CEnvir.Language.HorseDialogCaptureHint;
            StableAccessLabel.Visible = !StableManagementMode;
            // Select is allowed only in management mode, for an unlocked horse that is not already
            // stabled.
            StableSelectButton.Enabled = StableManagementMode && selectedUnlocked && !selectedCurrent;
            // Runs on every refresh, so the preview always follows _selectedStableHorse.
            SetStableHorsePreview(_selectedStableHorse);
        }

        /// <summary>
        /// Splits the stats' display lines into two newline-joined columns, with the left one
        /// taking the extra line when the count is odd. Null or empty stats give two empty strings.
        /// </summary>
        private static void BuildStableStatsText(Stats stats, out string leftColumn, out string rightColumn)
        {
            leftColumn = string.Empty;
            rightColumn = string.Empty;

            if (stats == null || stats.Count == 0)
                return;

            // Stats whose display text is blank are dropped before the split, so the columns hold
            // only visible lines, in the order Values returns them.
            List<string> ordered = new List<string>();
            foreach (KeyValuePair<Stat, int> pair in stats.Values)
            {
                string display = stats.GetDisplay(pair.Key);
                if (string.IsNullOrWhiteSpace(display))
                    continue;

                ordered.Add(display);
            }

            int mid = (ordered.Count + 1) / 2;
            leftColumn = string.Join("\n", ordered.Take(mid));
            rightColumn = string.Join("\n", ordered.Skip(mid));
        }

        /// <summary>
        /// Maps each named horse type to its localized name. None and any other value get the
        /// no-horse text.
        /// </summary>
        private static string GetHorseName(HorseType horse)
        {
            switch (horse)
            {
                case HorseType.Brown:
                    return CEnvir.Language.HorseDialogBrown;
                case HorseType.White:
                    return CEnvir.Language.HorseDialogWhite;
                case HorseType.Red:
                    return CEnvir.Language.HorseDialogRed;
                case HorseType.Black:
                    return CEnvir.Language.HorseDialogBlack;
                case HorseType.WhiteUnicorn:
                    return CEnvir.Language.HorseDialogWhiteUnicorn;
                case HorseType.RedUnicorn:
                    return CEnvir.Language.HorseDialogRedUnicorn;
                default:
                    return CEnvir.Language.HorseDialogNoHorse;
            }
        }

        /// <summary>
        /// Points the stable preview at the mount animation for one horse colour and centres it in
        /// the preview frame. The preview is hidden for None or when the player frame set has no
        /// Mount entry.
        /// </summary>
        private void SetStableHorsePreview(HorseType horse)
        {
            Frame animationFrame;
            if (horse == HorseType.None || FrameSet.Players == null || !FrameSet.Players.TryGetValue(MirAnimation.Mount, out animationFrame))
            {
                StableHorseAnim.Visible = false;
                return;
            }

            // Uses fixed direction 3 for the preview. Each direction is OffSet images apart inside
            // the mount frames.
            int direction = 3;
            // Math.Max keeps the offset at 0 for an enum value of 0 or below. An enum value of 3
            // gives 2 * 5000 = 10000.
            int horseOffset = Math.Max(0, ((int)horse - 1) * HorseColorBlockSize);
            int baseIndex = animationFrame.StartIndex + animationFrame.OffSet * direction + horseOffset;

            StableHorseAnim.BaseIndex = baseIndex;
            StableHorseAnim.FrameCount = animationFrame.FrameCount;
            // Uses the sum of all per-frame delays, or 600 ms when the frame has none.
            StableHorseAnim.AnimationDelay = animationFrame.Delays != null && animationFrame.Delays.Length > 0
                ? TimeSpan.FromMilliseconds(animationFrame.Delays.Sum(x => x.TotalMilliseconds))
                : TimeSpan.FromMilliseconds(600);

            MirLibrary library;
            // Positioning is skipped if the library is not loaded, and the animation keeps its
            // previous location.
            if (CEnvir.LibraryList.TryGetValue(LibraryFile.ProgUse, out library) && library != null)
            {
                Size previewSize = library.GetSize(StableHorseAnim.BaseIndex);
                Point offset = library.GetOffSet(StableHorseAnim.BaseIndex);
                StableHorseAnim.Location = new Point(
                    (StablePreviewFrame.Size.Width - previewSize.Width) / 2 - offset.X,
                    (StablePreviewFrame.Size.Height - previewSize.Height) / 2 - offset.Y + 8);
            }

            StableHorseAnim.Visible = true;
        }

        /// <summary>
        /// Opens the window as the stable manager. The mode is set before Visible, so the refresh
        /// triggered by the visibility change already sees management mode.
        /// </summary>
        public void OpenStableManagement()
        {
            // Must come before Visible = true. Hiding the window resets this flag through
            // OnVisibleChanged.
            StableManagementMode = true;
            Visible = true;
            Tabs.SelectedTab = StableTab;
            // Starts the preview on the stabled horse when there is one; otherwise the previous
            // selection is kept.
            _selectedStableHorse = MapObject.User != null && MapObject.User.StableHorse != HorseType.None ? MapObject.User.StableHorse : _selectedStableHorse;
            // Centres the window in the UI area, clamped so it never starts at a negative position
            // when the window is larger than the UI.
            Location = new Point(
                Math.Max(0, (GameScene.Game.UISize.Width - Size.Width) / 2),
                Math.Max(0, (GameScene.Game.UISize.Height - Size.Height) / 2));
            RefreshCollection();
            BringToFront();
        }

        /// <summary>
        /// Does nothing unless the window was opened in management mode, so a normally opened
        /// window is not closed by this call.
        /// </summary>
        public void ExitStableManagement()
        {
            if (!StableManagementMode)
                return;

            StableManagementMode = false;
            Visible = false;
        }

        /// <summary>
        /// Hiding always leaves management mode. Showing refreshes the stable tab, so it never
        /// shows stale unlock data.
        /// </summary>
        public override void OnVisibleChanged(bool oValue, bool nValue)
        {
            base.OnVisibleChanged(oValue, nValue);

            if (!nValue)
                StableManagementMode = false;
            else
                RefreshCollection();
        }

        /// <summary>
        /// Builds the Horse tab. On the left is a portrait frame with the rune box under it; on the
        /// right, top to bottom, are the name bar, the level and experience block, the stats header
        /// and scrolling panel, the scaling box and the feed and rename buttons. The stats panel's
        /// height is derived from the space left between the info block and the scaling box.
        /// </summary>
        private void BuildHorseTab()
        {
            PortraitFrame = new DXControl
            {
                Parent = HorseTab,
                Location = new Point(12, 12),
                Size = new Size(100, 250),
                Border = true,
                BackColour = DarkBack
            };

            HorseAnim = new DXAnimatedControl
            {
                Parent = PortraitFrame,
                LibraryFile = LibraryFile.ProgUse,
                Animated = true,
                Loop = true,
                UseOffSet = true,
                Visible = false
            };

            // Placed 4 pixels under the 250-pixel portrait frame, and 108 pixels wide to fit three
            // 36-pixel columns.
            RunesBox = new DXControl
            {
                Parent = HorseTab,
                Location = new Point(PortraitFrame.Location.X, PortraitFrame.Location.Y + PortraitFrame.Size.Height + 4),
                Size = new Size(108, 78),
                Border = true,
                BackColour = DarkBack
            };

            RunesHeader = new DXLabel
            {
                Parent = RunesBox,
                Location = new Point(0, 3),
                Size = new Size(RunesBox.Size.Width, 15),
                AutoSize = false,
                ForeColour = Gold,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                Font = new Font(Config.FontName, CEnvir.FontSize(7F), FontStyle.Bold),
                Text = CEnvir.Language.HorseDialogRunesHeader
            };

            // The cells read the shared Equipment array. Each sits 36 pixels to the right of the
            // previous one, with a matching coloured short label under it.
            RuneGrid[0] = new DXItemCell
            {
                Parent = RunesBox,
                Location = new Point(0, 20),
                FixedBorder = true,
                Border = true,
                BorderColour = Color.Firebrick,
                ItemGrid = Equipment,
                Slot = 26,
                GridType = GridType.HorseEquipment
            };
            // When the character box grid exists at this point, it is pointed at this same cell,
            // so its slot 26 and this dialog share one cell. The same is done for slots 27 and 28.
            if (GameScene.Game?.CharacterBox?.Grid != null)
                GameScene.Game.CharacterBox.Grid[26] = RuneGrid[0];

            RuneGrid[1] = new DXItemCell
            {
                Parent = RunesBox,
                Location = new Point(36, 20),
                FixedBorder = true,
                Border = true,
                BorderColour = Color.RoyalBlue,
                ItemGrid = Equipment,
                Slot = 27,
                GridType = GridType.HorseEquipment
            };
            if (GameScene.Game?.CharacterBox?.Grid != null)
                GameScene.Game.CharacterBox.Grid[27] = RuneGrid[1];

            RuneGrid[2] = new DXItemCell
            {
                Parent = RunesBox,
                Location = new Point(72, 20),
                FixedBorder = true,
                Border = true,
                BorderColour = Color.MediumPurple,
                ItemGrid = Equipment,
                Slot = 28,
                GridType = GridType.HorseEquipment
            };
            if (GameScene.Game?.CharacterBox?.Grid != null)
                GameScene.Game.CharacterBox.Grid[28] = RuneGrid[2];

            DXLabel runeWarLabel = new DXLabel
            {
                Parent = RunesBox,
                Location = new Point(0, 56),
                Size = new Size(36, 16),
                AutoSize = false,
                ForeColour = Color.Firebrick,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                Font = new Font(Config.FontName, CEnvir.FontSize(7F), FontStyle.Bold),
                Text = CEnvir.Language.HorseDialogRuneWarShort
            };

            DXLabel runeGuardLabel = new DXLabel
            {
                Parent = RunesBox,
                Location = new Point(36, 56),
                Size = new Size(36, 16),
                AutoSize = false,
                ForeColour = Color.RoyalBlue,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                Font = new Font(Config.FontName, CEnvir.FontSize(7F), FontStyle.Bold),
                Text = CEnvir.Language.HorseDialogRuneGuardShort
            };

            DXLabel runeSpiritLabel = new DXLabel
            {
                Parent = RunesBox,
                Location = new Point(72, 56),
                Size = new Size(36, 16),
                AutoSize = false,
                ForeColour = Color.MediumPurple,
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                Font = new Font(Config.FontName, CEnvir.FontSize(7F), FontStyle.Bold),
                Text = CEnvir.Language.HorseDialogRuneSpiritShort
            };

            // With a 380-pixel tab, the right column is 380 - 120 - 14 = 246 pixels wide, starting
            // 120 pixels in.
            int rightX = 120;
            int rightPad = 8;
            int rightW = HorseTab.Size.Width - rightX - 14;

            NameBar = new DXControl
            {
                Parent = HorseTab,
                Location = new Point(rightX, 12 + rightPad),
                Size = new Size(rightW, 28),
                Border = true,
                BackColour = Color.FromArgb(45, 198, 166, 99)
            };

            NameLabel = new DXLabel
            {
                Parent = NameBar,
                Location = new Point(8, 4),
                ForeColour = WarmGold,
                Outline = true,
                OutlineColour = Color.FromArgb(180, 0, 0, 0),
                Font = new Font(Config.FontName, CEnvir.FontSize(11F), FontStyle.Bold),
                Text = CEnvir.Language.HorseDialogNoHorse
            };

            InfoBlock = new DXControl
            {
                Parent = HorseTab,
                Location = new Point(rightX, 46 + rightPad),
                Size = new Size(rightW, 58),
                Border = true,
                BackColour = Color.FromArgb(55, 0, 0, 0)
            };

            LevelTitle = new DXLabel
            {
                Parent = InfoBlock,
                Location = new Point(8, 7),
                ForeColour = GreenTitle,
                Outline = true,
                OutlineColour = Color.Black,
                Font = new Font(Config.FontName, CEnvir.FontSize(9F), FontStyle.Bold),
                Text = CEnvir.Language.HorseDialogLevelLabel
            };

            LevelValue = new DXLabel
            {
                Parent = InfoBlock,
                Location = new Point(90, 7),
                ForeColour = Color.FromArgb(235, 235, 235),
                Outline = true,
                OutlineColour = Color.Black,
                Font = new Font(Config.FontName, CEnvir.FontSize(9F), FontStyle.Bold),
                Text = ""
            };

            ExpTitle = new DXLabel
            {
                Parent = InfoBlock,
                Location = new Point(8, 33),
                ForeColour = GreenTitle,
                Outline = true,
                OutlineColour = Color.Black,
                Font = new Font(Config.FontName, CEnvir.FontSize(9F), FontStyle.Bold),
                Text = CEnvir.Language.HorseDialogExpLabel
            };

            // Experience bar using GameInter image 4310
            CEnvir.LibraryList.TryGetValue(LibraryFile.GameInter, out _gameInter);

            // The bar takes the image's size when the library provides a non-empty one, and 152 by
            // 17 otherwise.
            Size expSize = (_gameInter != null && !_gameInter.GetSize(4310).IsEmpty) ? _gameInter.GetSize(4310) : new Size(152, 17);

            ExpFrame = new DXControl
            {
                Parent = InfoBlock,
                Location = new Point(90, 31),
                Size = expSize,
                Border = true,
                BackColour = Color.FromArgb(50, 0, 0, 0)
            };

            ExperienceFill = new DXControl
            {
                Parent = ExpFrame,
                Location = new Point(0, 0),
                Size = expSize
            };
            // Draws the bar image cropped to the experience fraction instead of using a filled
            // control. It draws nothing when the library is missing, the fraction is zero or the
            // image cannot be created.
            ExperienceFill.BeforeDraw += (o, e) =>
            {
                if (_gameInter == null) return;

                // Clamps again here because _expPercent is a plain field.
                float p = Math.Min(1f, Math.Max(0f, _expPercent));
                if (p <= 0f) return;

                var img = _gameInter.CreateImage(4310, ImageType.Image);
                if (img == null) return;

                // The width is truncated to whole pixels. For example, a 152-pixel image at 0.3125
                // draws 47 pixels from the frame's left edge.
                PresentTexture(img.Image, this, new Rectangle(ExpFrame.DisplayArea.X, ExpFrame.DisplayArea.Y, (int)(img.Width * p), img.Height), Color.White, ExpFrame);
            };

            ExperienceLabel = new DXLabel
            {
                Parent = ExpFrame,
                ForeColour = Color.White,
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter,
                Outline = true,
                OutlineColour = Color.Black,
                IsControl = false,
                AutoSize = false,
                Size = expSize,
                Location = new Point(0, 0),
                Text = ""
            };

            // Both buttons sit 10 pixels above the tab's bottom. The 246-pixel width is split into
            // a 117-pixel feed button, a 6-pixel gap and a 123-pixel rename button.
            int bottomY = HorseTab.Size.Height - SmallButtonHeight - 10;

            int bottomWidth = rightW;

            FeedButton = new DXButton
            {
                Parent = HorseTab,
                Location = new Point(rightX, bottomY),
                Size = new Size((bottomWidth / 2) - 6, SmallButtonHeight),
                ButtonType = ButtonType.SmallButton,
                Label =
                {
                    Text = CEnvir.Language.HorseDialogFeedButton
                }
            };
            // Feed and rename only start their actions; UpdateDisplay disables both while
            // observing.
            FeedButton.MouseClick += (o, e) => TryFeed();

            RenameButton = new DXButton
            {
                Parent = HorseTab,
                Location = new Point(rightX + (bottomWidth / 2), bottomY),
                Size = new Size(bottomWidth / 2, SmallButtonHeight),
                ButtonType = ButtonType.SmallButton,
                Label =
                {
                    Text = string.Format(CEnvir.Language.HorseDialogRenameButtonFormat, RenameCostIntegral),
                    ForeColour = WarmGold,
                    Outline = true
                }
            };
            RenameButton.MouseClick += (o, e) => TryRename();

            // Scaling info box directly above the buttons.
            const int scalingBoxH = 46;
            const int scalingGap = 10;
            // The scaling box sits 10 pixels above the buttons and is 46 pixels tall. The stats
            // panel is sized to fill the space above it.
            int scalingBoxY = bottomY - scalingBoxH - scalingGap;

            ScalingBox = new DXControl
            {
                Parent = HorseTab,
                Location = new Point(rightX, scalingBoxY),
                Size = new Size(rightW, scalingBoxH),
                Border = true,
                BackColour = Color.FromArgb(55, 0, 0, 0)
            };

            ScalingTitle = new DXLabel
            {
                Parent = ScalingBox,
                Location = new Point(8, 6),
                ForeColour = Gold,
                Outline = true,
                OutlineColour = Color.Black,
                Font = new Font(Config.FontName, CEnvir.FontSize(9F), FontStyle.Bold),
                Text = CEnvir.Language.HorseDialogScalingTitle
            };

            ScalingText = new DXLabel
            {
                Parent = ScalingBox,
                Location = new Point(8, 24),
                Size = new Size(ScalingBox.Size.Width - 16, 18),
                AutoSize = false,
                ForeColour = Color.FromArgb(215, 215, 215),
                Outline = true,
                OutlineColour = Color.Black,
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.Left,
                Font = new Font(Config.FontName, CEnvir.FontSize(8F), FontStyle.Bold),
                Text = ""
            };

            // Stats start 12 pixels under the info block. A 16-pixel header and a one-pixel
            // separator put the panel 22 pixels lower.
            int statsY = InfoBlock.Location.Y + InfoBlock.Size.Height + 12;

            StatsHeader = new DXLabel
            {
                Parent = HorseTab,
                Location = new Point(rightX, statsY),
                ForeColour = Gold,
                Outline = true,
                OutlineColour = Color.Black,
                Font = new Font(Config.FontName, CEnvir.FontSize(9F), FontStyle.Bold),
                Text = CEnvir.Language.HorseDialogStatsHeader
            };

            StatsSeparator = new DXControl
            {
                Parent = HorseTab,
                Location = new Point(rightX, statsY + 16),
                Size = new Size(rightW, 1),
                BackColour = Color.FromArgb(120, 198, 166, 99),
                Border = false
            };

            // The panel fills the space down to 10 pixels above the scaling box, but is never
            // shorter than 90 pixels. On a short tab it may therefore overlap the scaling box.
            int panelY = statsY + 22;
            int panelH = scalingBoxY - panelY - 10;
            if (panelH < 90) panelH = 90;

            StatsPanel = new DXControl
            {
                Parent = HorseTab,
                Location = new Point(rightX, panelY),
                Size = new Size(rightW, panelH),
                Border = true,
                BackColour = DarkBack
            };

            // A 15-pixel scrollbar on the panel's right edge. It moves one row per step and hides
            // when every pair fits.
            StatsScroll = new DXVScrollBar
            {
                Parent = StatsPanel,
                Location = new Point(StatsPanel.Size.Width - 15, 0),
                Size = new Size(15, StatsPanel.Size.Height),
                Change = 1,
                HideWhenNoScroll = true
            };

            // Every scroll change rewrites the label texts in place; no labels are created or
            // moved.
            StatsScroll.ValueChanged += (o, e) => RefreshStatRows();

            StatsPanel.MouseWheel += (o, e) =>
            {
                if (!StatsScroll.Visible) return;
                // One wheel notch moves one row, up for a positive delta. The wheel is ignored
                // while the bar is hidden.
                StatsScroll.Value -= Math.Sign(e.Delta) * StatsScroll.Change;
            };

            // A fixed pool of 12 row labels per column. Visible rows are capped at 12 no matter
            // how tall the panel is.
            StatLeft = new DXLabel[12];
            StatRight = new DXLabel[12];

            int contentX = 8;
            int rowX = 8;

            using Font measureFont = new Font(Config.FontName, CEnvir.FontSize(9F));
            // Row height comes from the 9-point font, while the row labels use 7-point text. This
            // leaves extra spacing, and rows are at least 14 pixels.
            _rowHeight = Math.Max(
                14,
                TextRenderer.MeasureText("Ag", measureFont).Height
            );

            // Rows start 6 pixels into the panel, one _rowHeight apart.
            for (int i = 0; i < StatLeft.Length; i++)
            {
                int y = 6 + (i * _rowHeight);

                StatLeft[i] = new DXLabel
                {
                    Parent = StatsPanel,
                    Location = new Point(rowX, y),
                    Size = new Size(Math.Max(90, (rightW / 2) - 20), _rowHeight),
                    AutoSize = false,
                    ForeColour = Gold,
                    Outline = true,
                    OutlineColour = Color.Black,
                    DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.Left,
                    Font = new Font(Config.FontName, CEnvir.FontSize(7F), FontStyle.Bold),
                    Text = ""
                };

                // With rightW 246, the left column is max(90, 103) = 103 pixels wide. The right
                // column starts at 8 + 103 = 111 and is 246 - 111 - 18 = 117 wide, leaving room
                // for the 15-pixel scrollbar.
                StatRight[i] = new DXLabel
                {
                    Parent = StatsPanel,
                    Location = new Point(contentX + Math.Max(90, (rightW / 2) - 20), y),
                    Size = new Size(StatsPanel.Size.Width - (contentX + Math.Max(90, (rightW / 2) - 20)) - 18, _rowHeight),
                    AutoSize = false,
                    ForeColour = Color.Gainsboro,
                    Outline = true,
                    OutlineColour = Color.Black,
                    DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.Left,
                    Font = new Font(Config.FontName, CEnvir.FontSize(7F), FontStyle.Bold),
                    Text = ""
                };
            }
        }

        /// <summary>
        /// Runs the base processing every frame, but rebuilds the Horse tab at most every 200 ms
        /// and only while the window is visible.
        /// </summary>
        public override void Process()
        {
            base.Process();

            if (!Visible) return;
            // _nextUpdate starts at DateTime's default, so the first visible frame always updates.
            if (CEnvir.Now < _nextUpdate) return;
            _nextUpdate = CEnvir.Now.AddMilliseconds(200);

            UpdateDisplay();
        }

        /// <summary>
        /// Fills the Horse tab from the first horse buff on the user. The horse type, level and
        /// experience come from the buff's Extra value, and the stats from its Stats. Without a
        /// horse buff, the tab is cleared.
        /// </summary>
        private void UpdateDisplay()
        {
            bool observing = GameScene.Game?.Observer ?? false;

            // Observers see the tab but cannot feed or rename. TryFeed and TryRename also check
            // this.
            FeedButton.Enabled = !observing;
            RenameButton.Enabled = !observing;

            // The horse shown here comes from the buff, not from the user's Horse property that
            // TryRename checks.
            ClientBuffInfo horseBuff = MapObject.User?.Buffs?.FirstOrDefault(x => x.Type == BuffType.Horse);
            if (horseBuff == null)
            {
                SetNoHorse();
                return;
            }

            // Extra packs three fields: bits 0–7 are the horse type, bits 8–15 the level and bits
            // 16–31 the experience. For example, (3125 << 16) | (3 << 8) | 2 unpacks to type value
            // 2, level 3 and experience 3125.
            HorseType horse = (HorseType)(byte)(horseBuff.Extra & 0xFF);
            int level = (horseBuff.Extra >> 8) & 0xFF;
            int experience = (horseBuff.Extra >> 16) & 0xFFFF;

            // A level byte of 0 is shown as level 1. The 16-bit experience field can reach 65535,
            // so it is capped at 10000.
            if (level <= 0) level = 1;
            if (experience < 0) experience = 0;
            if (experience > MaxHorseExperience) experience = MaxHorseExperience;

            string name = MapObject.User?.HorseName ?? string.Empty;

            // The horse type is formatted by its enum name. The named format is used only when the
            // user has a non-empty horse name.
            NameLabel.Text = string.IsNullOrEmpty(name)
                ? string.Format(CEnvir.Language.HorseDialogYourHorseFormat, horse)
                : string.Format(CEnvir.Language.HorseDialogYourHorseNamedFormat, horse, name);

            LevelValue.Text = $"{level}";

            // Experience percentage: 0..10000 => 0.00..100.00%
            _expPercent = Math.Max(0f, Math.Min(1f, experience / (float)MaxHorseExperience));
            // Experience is shown out of 10000 as a percentage with up to two decimals. For
            // example, 3125 shows "31.25%" and 10000 shows "100%".
            ExperienceLabel.Text = $"{experience / 100.0:0.##}%";

            // The order matters: the pairs must be rebuilt before SetupScroll sizes the bar, and
            // the bar clamped before the rows are filled.
            BuildStatPairs(horseBuff.Stats);
            SetupScroll();
            RefreshStatRows();

            // Level 3 gives (3 - 1) * 0.15 * 100 = 30, shown through the scaling format. Level 1
            // gives 0.
            decimal levelBonusPercent = Math.Max(0m, (level - 1) * BonusPerLevel * 100m);
            ScalingText.Text = string.Format(CEnvir.Language.HorseDialogScalingTextFormat, levelBonusPercent);

            // The animation is re-pointed on every 200 ms update, even when the horse has not
            // changed.
            SetHorsePreview(horse);
        }

        /// <summary>
        /// Clears every Horse tab value and hides the animation when the user has no horse buff.
        /// The scrollbar position is left as it is.
        /// </summary>
        private void SetNoHorse()
        {
            NameLabel.Text = CEnvir.Language.HorseDialogNoHorse;
            LevelValue.Text = "";
            _expPercent = 0f;
            ExperienceLabel.Text = "";

            _statPairs.Clear();
            for (int i = 0; i < StatLeft.Length; i++)
            {
                StatLeft[i].Text = "";
                StatRight[i].Text = "";
            }

            ScalingText.Text = "";
            HorseAnim.Visible = false;
        }

        /// <summary>
        /// Turns each display line of the buff stats into a label/value pair split at the first
        /// colon, both sides trimmed. Empty display lines are skipped, and null or empty stats
        /// leave the list empty.
        /// </summary>
        private void BuildStatPairs(Stats stats)
        {
            _statPairs.Clear();
            if (stats == null || stats.Count == 0) return;

            foreach (var pair in stats.Values)
            {
                string line = stats.GetDisplay(pair.Key);
                if (string.IsNullOrEmpty(line))
                    continue;

                // The split happens only when the colon is past index 0. "Speed: +5" becomes
                // ("Speed", "+5"), while a line with no colon, or one that starts with a colon,
                // becomes the whole trimmed line with an empty value.
                int idx = line.IndexOf(':');
                if (idx > 0)
                {
                    string left = line.Substring(0, idx).Trim();
                    string right = line.Substring(idx + 1).Trim();
                    _statPairs.Add(new KeyValuePair<string, string>(left, right));
                    continue;
                }

                _statPairs.Add(new KeyValuePair<string, string>(line.Trim(), ""));
            }
        }

        /// <summary>
        /// Sizes the scrollbar to the current pairs and the panel height, then pulls the position
        /// back if the list has shrunk below it.
        /// </summary>
        private void SetupScroll()
        {
            int innerH = StatsPanel.Size.Height - 12;
            // Visible rows are the panel's inner height (height minus 12) divided by the row
            // height, kept between 1 and the 12 labels. For example, 150 - 12 = 138 with 14-pixel
            // rows gives 9.
            _visibleRows = Math.Max(1, innerH / _rowHeight);
            _visibleRows = Math.Min(_visibleRows, StatLeft.Length);

            StatsScroll.MinValue = 0;
            // The range is at least one page, so with fewer pairs than rows the bar has nothing to
            // scroll and hides itself.
            StatsScroll.MaxValue = Math.Max(_visibleRows, _statPairs.Count);
            StatsScroll.VisibleSize = _visibleRows;

            // The highest start row is the pair count minus the visible rows. For example, 20
            // pairs with 9 visible rows gives 11.
            int max = Math.Max(0, _statPairs.Count - _visibleRows);
            if (StatsScroll.Value > max) StatsScroll.Value = max;
        }

        /// <summary>
        /// Copies the window of pairs starting at the scroll value into the visible labels and
        /// blanks every other label.
        /// </summary>
        private void RefreshStatRows()
        {
            int max = Math.Max(0, _statPairs.Count - _visibleRows);
            int start = StatsScroll.Value;
            // The start is clamped again because the scroll value may be outside the valid range
            // when a value-change event fires.
            start = Math.Max(0, Math.Min(start, max));

            for (int i = 0; i < StatLeft.Length; i++)
            {
                // Labels past the visible row count stay blank even when more pairs exist, so
                // hidden rows never show text beyond the panel.
                if (i < _visibleRows && (start + i) < _statPairs.Count)
                {
                    var p = _statPairs[start + i];
                    StatLeft[i].Text = p.Key;
                    StatRight[i].Text = p.Value;
                }
                else
                {
                    StatLeft[i].Text = "";
                    StatRight[i].Text = "";
                }
            }
        }

        /// <summary>
        /// Same frame calculation as the stable preview, but for the Horse tab's animation. It
        /// hides the animation for None, a missing frame set or a frame set with no Mount frame.
        /// </summary>
        private void SetHorsePreview(HorseType horse)
        {
            if (horse == HorseType.None)
            {
                HorseAnim.Visible = false;
                return;
            }

            if (FrameSet.Players == null)
            {
                HorseAnim.Visible = false;
                return;
            }

            if (!FrameSet.Players.TryGetValue(MirAnimation.Mount, out Frame f))
            {
                HorseAnim.Visible = false;
                return;
            }

            // Uses fixed direction 3 and a colour stride of 5000 per enum value above 1, as in
            // SetStableHorsePreview.
            int direction = 3;
            int offsetMod = Math.Max(0, ((int)horse - 1) * HorseColorBlockSize);
            int baseIndex = f.StartIndex + f.OffSet * direction + offsetMod;

            HorseAnim.LibraryFile = LibraryFile.ProgUse;
            HorseAnim.Animated = true;
            HorseAnim.Loop = true;
            HorseAnim.BaseIndex = baseIndex;
            HorseAnim.FrameCount = f.FrameCount;

            // The animation delay is the sum of every frame delay, or 600 ms when the frame lists
            // none.
            TimeSpan totalDelay = TimeSpan.Zero;
            if (f.Delays != null && f.Delays.Length > 0)
            {
                for (int i = 0; i < f.Delays.Length; i++)
                    totalDelay += f.Delays[i];
            }
            else
            {
                totalDelay = TimeSpan.FromMilliseconds(600);
            }

            HorseAnim.AnimationDelay = totalDelay;

            CenterHorseAnim();
            HorseAnim.Visible = true;
        }

        /// <summary>
        /// Centres the current base image in the 100 by 250 portrait frame using the image's size
        /// and drawing offset from the library. It does nothing if the library is not loaded.
        /// </summary>
        private void CenterHorseAnim()
        {
            MirLibrary lib;
            if (!CEnvir.LibraryList.TryGetValue(LibraryFile.ProgUse, out lib) || lib == null) return;

            int idx = HorseAnim.BaseIndex;
            Size imgSize = lib.GetSize(idx);
            Point off = lib.GetOffSet(idx);

            int x = (PortraitFrame.Size.Width - imgSize.Width) / 2;
            int y = (PortraitFrame.Size.Height - imgSize.Height) / 2;

            // The image offset is subtracted so the offset-adjusted image lands centred, then it
            // is moved 10 pixels down.
            HorseAnim.Location = new Point(x - off.X, y - off.Y + 10);
        }

        /// <summary>
        /// Asks for a new horse name in a modal input window and sends it with GameGold as the
        /// currency. Observers are silently ignored, and a user without a horse gets a chat message
        /// instead.
        /// </summary>
        private void TryRename()
        {
            if (GameScene.Game?.Observer ?? false) return;
            if (MapObject.User == null || MapObject.User.Horse == HorseType.None)
            {
                GameScene.Game.ReceiveChat(CEnvir.Language.HorseDialogNoHorseChat, MessageType.System);
                return;
            }

            // Confirm starts disabled, so an empty name cannot be submitted before any text is
            // typed.
            DXInputWindow window = new DXInputWindow(
                string.Format(CEnvir.Language.HorseDialogRenameInputMessageFormat, RenameCostIntegral), CEnvir.Language.HorseDialogRenameInputTitle)
            {
                ConfirmButton = { Enabled = false },
                Modal = true
            };

            // Confirm is enabled only while the typed text matches Globals.CharacterReg.
            window.ValueTextBox.TextBox.TextChanged += (o1, e1) =>
            {
                window.ConfirmButton.Enabled = Globals.CharacterReg.IsMatch(window.ValueTextBox.TextBox.Text);
            };

            // Sends the window's value and disposes the window. No reply is awaited here.
            window.ConfirmButton.MouseClick += (o1, e1) =>
            {
                CEnvir.Enqueue(new HorseRename { Name = window.Value, CurrencyType = CurrencyType.GameGold });
                window.Dispose();
            };
        }

        /// <summary>
        /// Uses one horse feed item from the inventory through the normal item-use packet. It does
        /// nothing for observers or when the inventory grid is not available.
        /// </summary>
        private void TryFeed()
        {
            if (GameScene.Game?.Observer ?? false) return;

            if (GameScene.Game?.InventoryBox?.Grid?.Grid == null) return;
            var inv = GameScene.Game.InventoryBox.Grid.Grid;

            int slot = -1;
            // Scans the inventory in grid order and takes the first cell whose item type is
            // HorseFeed, so the lowest-index stack is always used.
            for (int i = 0; i < inv.Length; i++)
            {
                var cell = inv[i];
                if (cell.Item == null) continue;

                if (cell.Item.Info?.ItemType == ItemType.HorseFeed)
                {
                    slot = i;
                    break;
                }
            }

            if (slot < 0)
            {
                GameScene.Game.ReceiveChat(CEnvir.Language.HorseDialogNoHorseFood, MessageType.System);
                return;
            }

            // Sends a use of one item from that inventory slot; a missing feed item was already
            // reported in chat above.
            CEnvir.Enqueue(new ItemUse { Link = new CellLinkInfo { GridType = GridType.Inventory, Slot = slot, Count = 1 } });
        }
    }
}
