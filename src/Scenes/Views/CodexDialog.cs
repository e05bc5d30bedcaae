/*
 * Shows a window listing codex entries from a server reply, seven rows at a time, above a summary
 * of the completed count and the total bonus. Each time the window becomes visible it enqueues a
 * CodexRequest. SetEntries then stores the sorted list, and ApplyFilter builds FilteredEntries for
 * the current mode. RefreshList binds the fixed rows to the slice that starts at the scroll bar
 * value. Each CodexRow fills in its labels and colours, and when the entry's monster index
 * resolves, it animates a MonsterObject and draws the current body frame scaled into a small
 * preview panel. Text is picked per call from Config.Language, so RefreshLanguageLayout must be
 * called to re-text the fixed labels after a change.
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
using Library.SystemModels;
using MirDB;
using Shared.Rendering;

namespace Client.Scenes.Views
{
    public sealed class CodexDialog : DXWindow
    {
        #region Language Helper

        /// <summary>
        /// Config.Language is compared case-insensitively on every read, so a changed setting
        /// affects the next L call with nothing cached.
        /// </summary>
        private static bool IsPolishLanguage => string.Equals(Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// Polish text is returned only when the language equals "Polish"; any other value, null
        /// included, gives the English text.
        /// </summary>
        private static string L(string english, string polish) => IsPolishLanguage ? polish : english;

        #endregion

        public CodexDialog()
        {
            TitleLabel.Text = L("Codex", "Kodeks");
            // The panels, header columns and row slots below use fixed offsets from ClientArea, so
            // a different size means those coordinates must be changed to match.
            SetClientSize(new Size(790, 550));

            SummaryPanel = new DXControl
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 8),
                Size = new Size(ClientArea.Width - 20, 58),
                Border = true,
                DrawTexture = true,
                BorderColour = PanelBorder,
                BackColour = PanelBack
            };

            CompletedTitleLabel = new DXLabel
            {
                Parent = SummaryPanel,
                Location = new Point(12, 8),
                Text = L("Completed", "Ukończone"),
                ForeColour = MirGold,
                IsControl = false
            };

            CompletedValueLabel = new DXLabel
            {
                Parent = SummaryPanel,
                Location = new Point(12, 30),
                Size = new Size(120, 16),
                AutoSize = false,
                DrawFormat = TextFormatFlags.VerticalCenter,
                Text = "0 / 0",
                ForeColour = Color.White,
                IsControl = false
            };

            BonusTitleLabel = new DXLabel
            {
                Parent = SummaryPanel,
                Location = new Point(150, 8),
                Text = L("Total Bonus", "Łączny bonus"),
                ForeColour = MirGold,
                IsControl = false
            };

            BonusValueLabel = new DXLabel
            {
                Parent = SummaryPanel,
                Location = new Point(150, 30),
                Size = new Size(330, 16),
                AutoSize = false,
                DrawFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter,
                Text = L("None", "Brak"),
                ForeColour = SoftSilver,
                IsControl = false
            };

            // These locations are provisional, because LayoutTopButtons resizes each button to its
            // text and recomputes its position from the right edge.
            RefreshButton = CreateTopButton(L("Refresh", "Odśwież"), new Size(82, 20));
            RefreshButton.Parent = SummaryPanel;
            RefreshButton.Location = new Point(SummaryPanel.Size.Width - 92, 8);
            RefreshButton.MouseClick += (o, e) => RequestRefresh();

            CompletedButton = CreateTopButton(L("Completed", "Ukończone"), new Size(86, 20));
            CompletedButton.Parent = SummaryPanel;
            CompletedButton.Location = new Point(SummaryPanel.Size.Width - 92, 31);
            CompletedButton.MouseClick += (o, e) => SetFilter(CodexFilterMode.Completed);

            InProgressButton = CreateTopButton(L("In Progress", "W trakcie"), new Size(86, 20));
            InProgressButton.Parent = SummaryPanel;
            InProgressButton.Location = new Point(CompletedButton.Location.X - 90, 31);
            InProgressButton.MouseClick += (o, e) => SetFilter(CodexFilterMode.InProgress);

            AllButton = CreateTopButton(L("All", "Wszystkie"), new Size(56, 20));
            AllButton.Parent = SummaryPanel;
            AllButton.Location = new Point(InProgressButton.Location.X - 60, 31);
            AllButton.MouseClick += (o, e) => SetFilter(CodexFilterMode.All);

            // This call must come after all four buttons exist, because LayoutTopButtons returns
            // early when any of them is null.
            LayoutTopButtons();

            HeaderPanel = new DXControl
            {
                Parent = this,
                Location = new Point(ClientArea.X + 10, ClientArea.Y + 72),
                Size = new Size(ClientArea.Width - 20, 30),
                Border = true,
                DrawTexture = true,
                BorderColour = PanelBorder,
                BackColour = Color.FromArgb(28, 16, 0)
            };

            // These header X offsets sit roughly above the matching CodexRow labels, since rows
            // and header share the ClientArea.X + 10 left edge; for example, 108 here lies over
            // NameLabel at 112.
            new DXLabel { Parent = HeaderPanel, Location = new Point(18, 7), Text = L("Mob", "Mob"), ForeColour = MirGold, IsControl = false };
            new DXLabel { Parent = HeaderPanel, Location = new Point(108, 7), Text = L("Entry", "Wpis"), ForeColour = MirGold, IsControl = false };
            new DXLabel { Parent = HeaderPanel, Location = new Point(430, 7), Text = L("Progress", "Postęp"), ForeColour = MirGold, IsControl = false };
            new DXLabel { Parent = HeaderPanel, Location = new Point(538, 7), Text = L("Bonus", "Bonus"), ForeColour = MirGold, IsControl = false };
            new DXLabel { Parent = HeaderPanel, Location = new Point(703, 7), Text = L("Status", "Status"), ForeColour = MirGold, IsControl = false };

            // Seven row controls are reused. Scrolling changes which entries they are bound to and
            // never creates more controls.
            Rows = new CodexRow[7];

            // VisibleSize matches the row count. MaxValue is set later from the filtered count in
            // RefreshList.
            ScrollBar = new DXVScrollBar
            {
                Parent = this,
                Location = new Point(ClientArea.Right - 16, ClientArea.Y + 106),
                Size = new Size(14, ClientArea.Height - 116),
                VisibleSize = Rows.Length,
                Change = 2
            };

            // Any change of scroll value rebinds the rows to a new slice of FilteredEntries.
            ScrollBar.ValueChanged += (o, e) => RefreshList();

            for (int i = 0; i < Rows.Length; i++)
            {
                Rows[i] = new CodexRow
                {
                    Parent = this,
                    Location = new Point(ClientArea.X + 10, ClientArea.Y + 106 + (i * 62))
                };

                // Each row forwards its wheel events, so the list scrolls while the cursor is over
                // a row and not only over the scroll bar.
                Rows[i].MouseWheel += ScrollBar.DoMouseWheel;
            }

            // This sets the initial highlight for the All filter; there are no entries until
            // SetEntries runs.
            UpdateFilterButtons();
        }

        public DXControl SummaryPanel, HeaderPanel;
        public DXLabel CompletedTitleLabel, CompletedValueLabel, BonusTitleLabel, BonusValueLabel;
        public DXVScrollBar ScrollBar;
        public DXButton RefreshButton, AllButton, InProgressButton, CompletedButton;
        public CodexRow[] Rows;

        /// <summary>
        /// Entries holds the full sorted list. FilteredEntries is rebuilt from it by ApplyFilter,
        /// and the rows index into FilteredEntries.
        /// </summary>
        public List<ClientCodexInfo> Entries = new();
        public List<ClientCodexInfo> FilteredEntries = new();

        private static readonly Color MirGold = Color.FromArgb(198, 166, 99);
        private static readonly Color SoftSilver = Color.FromArgb(210, 210, 210);
        private static readonly Color PanelBack = Color.FromArgb(20, 10, 0);
        private static readonly Color PanelBorder = Color.FromArgb(99, 83, 50);

        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        /// <summary>
        /// The filter starts at All, which matches the button styling applied at the end of the
        /// constructor.
        /// </summary>
        private CodexFilterMode CurrentFilter = CodexFilterMode.All;

        private enum CodexFilterMode
        {
            All,
            InProgress,
            Completed
        }

        /// <summary>
        /// The caller sets parent and location. With AutoGrowToText off, the width changes only
        /// through ResizeToFitText in LayoutTopButtons.
        /// </summary>
        private DXButton CreateTopButton(string text, Size size)
        {
            return new DXButton
            {
                Size = size,
                ButtonType = ButtonType.SmallButton,
                AutoGrowToText = false,
                Label = { Text = text }
            };
        }

        /// <summary>
        /// Buttons are placed right to left. Refresh and Completed are right-aligned 10 pixels from
        /// the panel edge on two rows, and In Progress and All each sit 6 pixels left of their
        /// neighbour. For example, on a 770-pixel panel with widths of 86, 86 and 56, Completed
        /// lands at X 674, In Progress at 582 and All at 520.
        /// </summary>
        private void LayoutTopButtons()
        {
            // This guard lets the method be called before construction finishes or after the panel
            // is disposed without throwing.
            if (SummaryPanel == null || SummaryPanel.IsDisposed)
                return;

            if (RefreshButton == null || AllButton == null || InProgressButton == null || CompletedButton == null)
                return;

            RefreshButton.ResizeToFitText(128);
            AllButton.ResizeToFitText(128);
            InProgressButton.ResizeToFitText(128);
            CompletedButton.ResizeToFitText(128);

            RefreshButton.Location = new Point(
                SummaryPanel.Size.Width - 10 - RefreshButton.Size.Width,
                8);
            CompletedButton.Location = new Point(
                SummaryPanel.Size.Width - 10 - CompletedButton.Size.Width,
                31);
            InProgressButton.Location = new Point(
                CompletedButton.Location.X - 6 - InProgressButton.Size.Width,
                31);
            AllButton.Location = new Point(
                InProgressButton.Location.X - 6 - AllButton.Size.Width,
                31);
        }

        /// <summary>
        /// Only the fixed labels are re-texted. The "None" bonus text and the row labels keep their
        /// old language until the next SetEntries or row rebind.
        /// </summary>
        public void RefreshLanguageLayout()
        {
            TitleLabel.Text = L("Codex", "Kodeks");
            CompletedTitleLabel.Text = L("Completed", "Ukończone");
            BonusTitleLabel.Text = L("Total Bonus", "Łączny bonus");

            RefreshButton.Label.Text = L("Refresh", "Odśwież");
            AllButton.Label.Text = L("All", "Wszystkie");
            InProgressButton.Label.Text = L("In Progress", "W trakcie");
            CompletedButton.Label.Text = L("Completed", "Ukończone");

            // A relayout is needed because translated labels differ in width, as "All" and
            // "Wszystkie" do.
            LayoutTopButtons();
        }

        /// <summary>
        /// A fresh request goes out every time the window is shown; hiding it sends nothing.
        /// </summary>
        public override void OnVisibleChanged(bool oValue, bool nValue)
        {
            base.OnVisibleChanged(oValue, nValue);

            if (!nValue)
                return;

            RequestRefresh();
        }

        private void RequestRefresh()
        {
            // This only enqueues the request; the dialog's contents change once SetEntries is
            // called with the reply.
            CEnvir.Enqueue(new CodexRequest());
        }

        /// <summary>
        /// Picking the filter that is already active does nothing, so the scroll position is kept.
        /// A new filter resets the list to the top before it is rebuilt.
        /// </summary>
        private void SetFilter(CodexFilterMode mode)
        {
            if (CurrentFilter == mode)
                return;

            CurrentFilter = mode;
            // The ValueChanged handler may first refresh against the old filtered list, but
            // ApplyFilter rebinds every row right afterwards.
            ScrollBar.Value = 0;
            ApplyFilter();
        }

        private void UpdateFilterButtons()
        {
            ApplyFilterButtonStyle(AllButton, CurrentFilter == CodexFilterMode.All);
            ApplyFilterButtonStyle(InProgressButton, CurrentFilter == CodexFilterMode.InProgress);
            ApplyFilterButtonStyle(CompletedButton, CurrentFilter == CodexFilterMode.Completed);
        }

        /// <summary>
        /// The active button gets a white label and gold fore colour; inactive buttons get silver
        /// and light grey.
        /// </summary>
        private static void ApplyFilterButtonStyle(DXButton button, bool active)
        {
            if (button == null) return;

            button.Label.ForeColour = active
                ? Color.White
                : Color.Silver;

            button.ForeColour = active
                ? Color.FromArgb(255, 225, 140)
                : Color.FromArgb(215, 215, 215);
        }

        /// <summary>
        /// A null list is treated as empty. OrderBy on a bool puts false first, so in-progress
        /// entries come before completed ones, each group ordered by Name. The counts are shown as
        /// passed in and are not computed from the list.
        /// </summary>
        public void SetEntries(List<ClientCodexInfo> list, int completedCount, int totalCount, string totalBonusText)
        {
            Entries = (list ?? new List<ClientCodexInfo>())
                .OrderBy(x => x.Completed)
                .ThenBy(x => x.Name)
                .ToList();

            CompletedValueLabel.Text = $"{completedCount} / {totalCount}";

            // Empty or whitespace bonus text is replaced by the localized "None" in both the label
            // and its hint.
            if (string.IsNullOrWhiteSpace(totalBonusText))
                totalBonusText = L("None", "Brak");

            BonusValueLabel.Text = totalBonusText;
            // The hint carries the full text because the 330-pixel label cuts long text off with
            // an ellipsis.
            BonusValueLabel.Hint = L("Total Bonus", "Łączny bonus") + ": " + totalBonusText;

            ScrollBar.Value = 0;
            ApplyFilter();
        }

        /// <summary>
        /// A new list is built even for All, so FilteredEntries never aliases Entries.
        /// </summary>
        private void ApplyFilter()
        {
            switch (CurrentFilter)
            {
                case CodexFilterMode.InProgress:
                    FilteredEntries = Entries.Where(x => !x.Completed).ToList();
                    break;

                case CodexFilterMode.Completed:
                    FilteredEntries = Entries.Where(x => x.Completed).ToList();
                    break;

                default:
                    FilteredEntries = Entries.ToList();
                    break;
            }

            // Button styles are refreshed here, so every path that refilters keeps the highlight
            // in step with CurrentFilter.
            UpdateFilterButtons();
            RefreshList();
        }

        /// <summary>
        /// Row i is bound to FilteredEntries[ScrollBar.Value + i]. For example, with 10 filtered
        /// entries and a value of 5, rows 0 to 4 show entries 5 to 9, and rows 5 and 6 are cleared
        /// and hidden.
        /// </summary>
        private void RefreshList()
        {
            ScrollBar.MaxValue = FilteredEntries.Count;

            for (int i = 0; i < Rows.Length; i++)
            {
                int index = i + ScrollBar.Value;

                if (index >= FilteredEntries.Count)
                {
                    // Setting Info to null already hides the row through RefreshInfo. The explicit
                    // Visible = false also covers a row whose Info was already null, where the
                    // setter returns early.
                    Rows[i].Info = null;
                    Rows[i].Visible = false;
                    continue;
                }

                // For bound rows, visibility comes from RefreshInfo in the Info setter. Assigning
                // the same object again leaves the row as it is.
                Rows[i].Info = FilteredEntries[index];
            }
        }
    }

    /// <summary>
    /// One list slot. It shows an entry's name, kill progress, bonus and status, turns green when
    /// the entry is completed, and draws a scaled monster preview over PreviewPanel.
    /// </summary>
    public sealed class CodexRow : DXControl
    {
        private static readonly Color SoftText = Color.FromArgb(210, 210, 210);

        private ClientCodexInfo _Info;
        /// <summary>
        /// The setter compares references. Changed data inside the same object is not redrawn until
        /// a different object is assigned.
        /// </summary>
        public ClientCodexInfo Info
        {
            get => _Info;
            set
            {
                if (_Info == value) return;

                _Info = value;
                RefreshInfo();
            }
        }

        /// <summary>
        /// This is rebuilt per entry in RefreshInfo and animated in Process. It is null when the
        /// entry has no monster that can be found.
        /// </summary>
        public MonsterObject MonsterPreview;

        public DXControl PreviewPanel;
        public DXLabel NameLabel, ProgressLabel, BonusLabel, StatusLabel;

        public CodexRow()
        {
            Size = new Size(744, 60);

            DrawTexture = true;
            Border = true;
            BorderColour = Color.FromArgb(70, 55, 20);
            BackColour = Color.FromArgb(24, 14, 0);

            PreviewPanel = new DXControl
            {
                Parent = this,
                Location = new Point(8, 5),
                Size = new Size(92, 50),
                Border = true,
                DrawTexture = true,
                BorderColour = Color.FromArgb(90, 70, 25),
                BackColour = Color.FromArgb(18, 10, 0)
            };

            NameLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(112, 22),
                Size = new Size(304, 16),
                AutoSize = false,
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis,
                IsControl = false
            };

            ProgressLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(424, 22),
                Size = new Size(98, 16),
                AutoSize = false,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                IsControl = false,
                ForeColour = SoftText
            };

            BonusLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(535, 22),
                Size = new Size(148, 16),
                AutoSize = false,
                DrawFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter,
                IsControl = false,
                ForeColour = SoftText
            };

            StatusLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(694, 22),
                Size = new Size(40, 16),
                AutoSize = false,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter,
                IsControl = false
            };
        }

        #region Language Helper

        private static bool IsPolishLanguage => string.Equals(Config.Language, "Polish", StringComparison.OrdinalIgnoreCase);
        private static string L(string english, string polish) => IsPolishLanguage ? polish : english;

        #endregion

        /// <summary>
        /// These cache the crop rectangle within the body image and the destination inside
        /// PreviewPanel. PreviewBodyFrame records the frame they were computed for, and -1 means
        /// nothing valid.
        /// </summary>
        private Rectangle PreviewVisibleBounds = Rectangle.Empty;
        private RectangleF PreviewDestination = RectangleF.Empty;
        private int PreviewBodyFrame = -1;

        /// <summary>
        /// Placement is recomputed only when the body frame changes, because each frame can have
        /// different visible bounds.
        /// </summary>
        public override void Process()
        {
            base.Process();

            if (MonsterPreview != null)
            {
                MonsterPreview.Process();

                if (PreviewBodyFrame != MonsterPreview.BodyFrame)
                    CalculatePreviewPlacement();
            }
        }

        /// <summary>
        /// Drawing after the row puts the preview on top of PreviewPanel. An empty cached rectangle
        /// means nothing is drawn.
        /// </summary>
        protected override void OnAfterDraw()
        {
            base.OnAfterDraw();

            if (MonsterPreview == null || MonsterPreview.BodyLibrary == null)
                return;

            if (PreviewVisibleBounds.Width <= 0 || PreviewVisibleBounds.Height <= 0)
                return;

            if (PreviewDestination.Width <= 0 || PreviewDestination.Height <= 0)
                return;

            int frame = MonsterPreview.BodyFrame;

            if (!MonsterPreview.BodyLibrary.TryGetTexture(frame, Shared.Envir.ImageType.Image, out MirImage image, out RenderTexture texture, out Rectangle? imageBounds))
                return;

            // When imageBounds is present, it gives the frame's offset in the texture. The crop is
            // clipped to the image size first and then offset; for example, a crop of (10,4,30,40)
            // at offset (200,0) becomes source (210,4,30,40).
            Rectangle offsetBounds = imageBounds ?? new Rectangle(0, 0, image.Width, image.Height);
            Rectangle sourceLocals = Rectangle.Intersect(PreviewVisibleBounds, new Rectangle(0, 0, image.Width, image.Height));

            if (sourceLocals.Width <= 0 || sourceLocals.Height <= 0)
                return;

            Rectangle sourceRect = new Rectangle(offsetBounds.X + sourceLocals.X, offsetBounds.Y + sourceLocals.Y, sourceLocals.Width, sourceLocals.Height);

            // PreviewDestination is relative to PreviewPanel, so the panel's display position is
            // added at draw time.
            RectangleF destination = new RectangleF(
                PreviewPanel.DisplayArea.X + PreviewDestination.X,
                PreviewPanel.DisplayArea.Y + PreviewDestination.Y,
                PreviewDestination.Width,
                PreviewDestination.Height);

            Shared.Rendering.RenderingPipelineManager.DrawTexture(texture, sourceRect, destination, MonsterPreview.DrawColour);
        }

        /// <summary>
        /// All preview state is cleared first, so the previous entry's monster never shows on the
        /// new one.
        /// </summary>
        private void RefreshInfo()
        {
            MonsterPreview = null;
            PreviewVisibleBounds = Rectangle.Empty;
            PreviewDestination = RectangleF.Empty;
            PreviewBodyFrame = -1;

            if (Info == null)
            {
                Visible = false;
                return;
            }

            Visible = true;

            // Kills shown are capped at RequiredKills when it is positive, so 57 of 50 reads "50 /
            // 50". With RequiredKills at 0, the raw count is shown.
            long displayKills = Info.KillCount;

            if (Info.RequiredKills > 0 && displayKills > Info.RequiredKills)
                displayKills = Info.RequiredKills;

            // Hints repeat the text because these fixed-width labels may cut it off with an
            // ellipsis.
            NameLabel.Text = string.IsNullOrWhiteSpace(Info.MonsterName) ? Info.Name : Info.Name + " [" + Info.MonsterName + "]";
            NameLabel.Hint = NameLabel.Text;
            
            ProgressLabel.Text = displayKills + " / " + Info.RequiredKills;
            ProgressLabel.Hint = ProgressLabel.Text;
            
            BonusLabel.Text = Info.BonusText;
            BonusLabel.Hint = Info.BonusText;
            
            // Short status codes fit the 40-pixel label, and the hint gives the full word.
            StatusLabel.Text = Info.Completed ? L("DONE", "OK") : L("WORK", "TOK");
            StatusLabel.Hint = Info.Completed ? L("Completed", "Ukończone") : L("In Progress", "W trakcie");

            if (Info.Completed)
            {
                BackColour = Color.FromArgb(16, 36, 16);
                BorderColour = Color.FromArgb(65, 118, 65);
                PreviewPanel.BackColour = Color.FromArgb(12, 28, 12);
                PreviewPanel.BorderColour = Color.FromArgb(70, 120, 70);
                NameLabel.ForeColour = Color.FromArgb(170, 255, 170);
                ProgressLabel.ForeColour = Color.FromArgb(140, 255, 140);
                StatusLabel.ForeColour = Color.LimeGreen;
            }
            else
            {
                BackColour = Color.FromArgb(32, 17, 0);
                BorderColour = Color.FromArgb(98, 72, 24);
                PreviewPanel.BackColour = Color.FromArgb(20, 10, 0);
                PreviewPanel.BorderColour = Color.FromArgb(95, 72, 24);
                NameLabel.ForeColour = Color.White;
                ProgressLabel.ForeColour = SoftText;
                StatusLabel.ForeColour = Color.Goldenrod;
            }

            BonusLabel.ForeColour = SoftText;

            // Invalidating both textures makes the new colours appear on the next draw.
            TextureValid = false;
            PreviewPanel.TextureValid = false;

            // An index of zero or below means there is no monster. The lookup is a linear scan of
            // the Binding list.
            if (Info.MonsterIndex <= 0 || Globals.MonsterInfoList == null)
                return;

            MonsterInfo info = Globals.MonsterInfoList.Binding.FirstOrDefault(x => x.Index == Info.MonsterIndex);
            if (info == null)
                return;

            // Processing once after the standing-down animation is set gives BodyFrame a value
            // before placement is computed.
            MonsterPreview = new MonsterObject(info)
            {
                Direction = MirDirection.Down,
                Scale = 1F
            };

            MonsterPreview.SetAnimation(new ObjectAction(MirAction.Standing, MirDirection.Down, Point.Empty));
            MonsterPreview.Process();

            CalculatePreviewPlacement();
        }

        /// <summary>
        /// The visible bounds are taken, or the whole image when they are empty, then padded by 1
        /// pixel and clamped to the image. The result is fitted into the panel with 4 pixels of
        /// margin on each side horizontally and 2 vertically. For example, 42x62 in a 92x50 panel
        /// gives a scale of min(84/42, 46/62) = 0.742, a draw size of about 31.2x46, and an offset
        /// of about (30.4, 2).
        /// </summary>
        private void CalculatePreviewPlacement()
        {
            PreviewVisibleBounds = Rectangle.Empty;
            PreviewDestination = RectangleF.Empty;
            PreviewBodyFrame = -1;

            if (MonsterPreview == null || MonsterPreview.BodyLibrary == null)
                return;

            try
            {
                int frame = MonsterPreview.BodyFrame;

                // CreateImage is tried first, and GetImage is used when it returns null.
                MirImage image = MonsterPreview.BodyLibrary.CreateImage(frame, Shared.Envir.ImageType.Image)
                    ?? MonsterPreview.BodyLibrary.GetImage(frame);

                if (image == null || image.Width <= 0 || image.Height <= 0)
                    return;

                Rectangle full = new Rectangle(0, 0, image.Width, image.Height);
                Rectangle visible = Rectangle.Intersect(image.GetVisibleBounds(), full);

                if (visible.Width <= 0 || visible.Height <= 0)
                    visible = full;

                visible.Inflate(1, 1);
                visible = Rectangle.Intersect(visible, full);

                int maxWidth = Math.Max(1, PreviewPanel.Size.Width - 8);
                int maxHeight = Math.Max(1, PreviewPanel.Size.Height - 4);

                float scale = Math.Min((float)maxWidth / visible.Width, (float)maxHeight / visible.Height);
                // The 0.01 floor keeps the sizes positive, and the 1.35 cap limits how far small
                // sprites are enlarged.
                scale = Math.Min(1.35F, Math.Max(0.01F, scale));

                float drawWidth = Math.Max(1F, visible.Width * scale);
                float drawHeight = Math.Max(1F, visible.Height * scale);

                float x = (PreviewPanel.Size.Width - drawWidth) / 2F;
                float y = (PreviewPanel.Size.Height - drawHeight) / 2F;

                PreviewVisibleBounds = visible;
                PreviewDestination = new RectangleF(x, y, drawWidth, drawHeight);
                // The frame is recorded only on success. Process compares it with BodyFrame, so
                // after a failure, which leaves it at -1, the placement is tried again on every
                // tick.
                PreviewBodyFrame = frame;
            }
            catch
            {
                // Any exception while loading or measuring leaves the preview empty, which
                // OnAfterDraw treats as nothing to draw.
                PreviewVisibleBounds = Rectangle.Empty;
                PreviewDestination = RectangleF.Empty;
                PreviewBodyFrame = -1;
            }
        }
    }
}
