using Client.Controls;
using Client.Envir;
using Library;

namespace Client.Scenes.Views
{
    public sealed partial class DailyRewardDialog : DXWindow
    {
        #region Methods

        private void InitializeDesigner()
        {
            HeaderPanel = new DXControl
            {
                Parent = this,
                Location = new System.Drawing.Point(ClientArea.Left + 8, ClientArea.Top + 7),
                Size = new System.Drawing.Size(ClientArea.Width - 16, 44),
                Border = true,
                DrawTexture = true,
                BackColour = System.Drawing.Color.FromArgb(36, 27, 16),
                BorderColour = System.Drawing.Color.FromArgb(125, 94, 45)
            };

            InfoLabel = new DXLabel
            {
                Parent = HeaderPanel,
                Location = new System.Drawing.Point(10, 5),
                ForeColour = System.Drawing.Color.FromArgb(255, 214, 105),
                Text = CEnvir.Language.DailyRewardTodayLabel,
                Font = new System.Drawing.Font(Config.FontName, 10F, System.Drawing.FontStyle.Bold)
            };

            NextRewardLabel = new DXLabel
            {
                Parent = HeaderPanel,
                Location = new System.Drawing.Point(10, 24),
                ForeColour = System.Drawing.Color.FromArgb(220, 220, 210),
                Text = CEnvir.Language.DailyRewardNextPlaceholder,
                Font = new System.Drawing.Font(Config.FontName, 8.5F, System.Drawing.FontStyle.Regular)
            };

            // Days 1-6 in a two-column grid
            int startX = ClientArea.Left + 8;
            int startY = ClientArea.Top + 58;
            for (int idx = 0; idx < 6; idx++)
            {
                int row = idx / 2;
                int col = idx % 2;
                int x = startX + col * 210;
                int y = startY + row * 52;
                Rows[idx] = new DayRow(idx + 1, new System.Drawing.Size(200, 48)) { Parent = this, Location = new System.Drawing.Point(x, y) };
                Rows[idx].BindToRewardEntry(Library.Globals.GetDailyReward(idx + 1, 1, 0));
            }

            // Featured day 7 at the bottom
            Rows[6] = new DayRow(7, new System.Drawing.Size(410, 48), true) { Parent = this, Location = new System.Drawing.Point(startX, startY + 156) };
            Rows[6].BindToRewardEntry(Library.Globals.GetDailyReward(7, 1, 0));

            ActiveHuntPanel = new DXControl
            {
                Parent = this,
                Location = new System.Drawing.Point(startX, startY + 208),
                Size = new System.Drawing.Size(ClientArea.Width - 16, 90),
                Border = true,
                DrawTexture = true,
                BackColour = System.Drawing.Color.FromArgb(22, 29, 22),
                BorderColour = System.Drawing.Color.FromArgb(70, 125, 75)
            };
            ActiveHuntTitleLabel = new DXLabel
            {
                Parent = ActiveHuntPanel,
                Location = new System.Drawing.Point(8, 4),
                ForeColour = System.Drawing.Color.FromArgb(155, 255, 160),
                Font = new System.Drawing.Font(Config.FontName, 9F, System.Drawing.FontStyle.Bold),
                Text = CEnvir.Language.DailyRewardActiveHuntTitle
            };
            ActiveHuntProgressLabel = new DXLabel
            {
                Parent = ActiveHuntPanel,
                Location = new System.Drawing.Point(8, 21),
                ForeColour = System.Drawing.Color.FromArgb(220, 220, 210),
                Font = new System.Drawing.Font(Config.FontName, 8F, System.Drawing.FontStyle.Regular),
                Text = "-"
            };
            for (int i = 0; i < ActiveHuntMilestoneLabels.Length; i++)
            {
                ActiveHuntMilestoneLabels[i] = new DXLabel
                {
                    Parent = ActiveHuntPanel,
                    Location = new System.Drawing.Point(8 + i * 134, 39),
                    AutoSize = false,
                    Size = new System.Drawing.Size(130, 14),
                    ForeColour = System.Drawing.Color.Silver,
                    Font = new System.Drawing.Font(Config.FontName, 7.7F, System.Drawing.FontStyle.Bold),
                    Text = "-"
                };
            }
            ActiveHuntHintLabel = new DXLabel
            {
                Parent = ActiveHuntPanel,
                Location = new System.Drawing.Point(8, 57),
                AutoSize = false,
                Size = new System.Drawing.Size(ActiveHuntPanel.Size.Width - 16, 28),
                DrawFormat = System.Windows.Forms.TextFormatFlags.WordBreak,
                ForeColour = System.Drawing.Color.FromArgb(175, 185, 175),
                Font = new System.Drawing.Font(Config.FontName, 7.0F, System.Drawing.FontStyle.Regular),
                Text = CEnvir.Language.DailyRewardActiveHuntHint
            };

            // Claim button centered at the bottom of the dialog
            ClaimButton = new DXButton
            {
                Parent = this,
                Location = new System.Drawing.Point(ClientArea.Left + (ClientArea.Width - 116) / 2, ClientArea.Bottom - 34),
                Size = new System.Drawing.Size(116, 27)
            };
            ClaimButton.Label.Text = CEnvir.Language.DailyRewardClaimButton;
            ClaimButton.Label.ForeColour = System.Drawing.Color.FromArgb(255, 230, 180);

            ClaimButton.MouseClick += (o, e) =>
            {
                if (!ClaimButton.Enabled) return;
                CEnvir.Enqueue(new Library.Network.ClientPackets.ClaimDailyReward());
            };
        }
        #endregion
    }
}
