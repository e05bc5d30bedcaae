/*
 * Shows one material exchange entry as a 725 by 36 row of labels plus an Exchange button.
 * Assigning Info fills the labels, or hides the row when it is null. A click disables the button
 * and enqueues a MaterialExchangeExecute for the entry's PageIndex. The button is only re-enabled
 * when Info is assigned again, which runs RefreshInfo.
 */
using Client.Controls;
using Client.Envir;
using Library;
using Library.Network.ClientPackets;
using System.Drawing;
using System.Windows.Forms;

namespace Client.Scenes.Views
{
    public sealed class MaterialExchangeRow : DXControl
    {
        private ClientMaterialExchangeInfo _info;

        private readonly DXLabel _categoryLabel;
        private readonly DXLabel _itemLabel;
        private readonly DXLabel _ownedLabel;
        private readonly DXLabel _requiredLabel;
        private readonly DXLabel _rewardLabel;
        private readonly DXButton _exchangeButton;

        public ClientMaterialExchangeInfo Info
        {
            get => _info;
            set
            {
                _info = value;
                RefreshInfo();
            }
        }

        public MaterialExchangeRow()
        {
            Size = new Size(725, 36);
            DrawTexture = true;
            Border = true;
            BorderColour = Color.FromArgb(65, 50, 20);
            BackColour = Color.FromArgb(25, 20, 0);

            _categoryLabel = MakeLabel(new Point(8, 7), new Size(100, 22), Color.Silver);
            _itemLabel = MakeLabel(new Point(112, 7), new Size(190, 22), Color.White);
            _ownedLabel = MakeLabel(new Point(307, 7), new Size(70, 22), Color.White);
            _requiredLabel = MakeLabel(new Point(380, 7), new Size(70, 22), Color.White);
            _rewardLabel = MakeLabel(new Point(455, 7), new Size(170, 22), Constants.PrimaryColour);

            _exchangeButton = new DXButton
            {
                Parent = this,
                Location = new Point(630, 6),
                Size = new Size(86, DXControl.SmallButtonHeight),
                ButtonType = ButtonType.SmallButton,
            };
            _exchangeButton.MouseClick += (o, e) =>
            {
                // The Enabled check drops repeat clicks after the first, so only one execute
                // packet is queued per refresh of Info.
                if (Info == null || !_exchangeButton.Enabled) return;
                _exchangeButton.Enabled = false;
                CEnvir.Enqueue(new MaterialExchangeExecute
                {
                    PageIndex = Info.PageIndex
                });
            };

            // Only the button text depends on the language, so RefreshLanguage must be called
            // again when Config.Language changes.
            RefreshLanguage();
        }

        private DXLabel MakeLabel(Point location, Size size, Color colour)
        {
            return new DXLabel
            {
                Parent = this,
                Location = location,
                Size = size,
                AutoSize = false,
                ForeColour = colour,
                DrawFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis,
                IsControl = false,
            };
        }

        /// <summary>
        /// The Polish text is chosen only when the setting is exactly "Polish"; any other value
        /// falls back to English.
        /// </summary>
        private static string L(string english, string polish)
        {
            return Config.Language == "Polish" ? polish : english;
        }

        public void RefreshLanguage()
        {
            _exchangeButton.Label.Text = L("Exchange", "Wymień");
        }

        private void RefreshInfo()
        {
            if (Info == null)
            {
                Visible = false;
                return;
            }

            Visible = true;
            _categoryLabel.Text = Info.Category ?? string.Empty;
            _itemLabel.Text = Info.ItemInfo?.ItemName ?? "?";
            // The "#,##0" format adds group separators in the current culture, so 12345 shows as
            // "12,345" under an English culture.
            _ownedLabel.Text = Info.OwnedAmount.ToString("#,##0");
            _requiredLabel.Text = Info.RequiredAmount.ToString("#,##0");
            _rewardLabel.Text = Info.RewardText ?? string.Empty;

            // The Observer check compares a nullable bool with true, so with no current game the
            // result is still enabled. For example, owned 3 and required 5 disables the button and
            // turns the owned count red. Owned 5 and required 5 enables it and turns the count
            // green.
            bool enabled = Info.OwnedAmount >= Info.RequiredAmount && GameScene.Game?.Observer != true;
            _exchangeButton.Enabled = enabled;
            _ownedLabel.ForeColour = enabled ? Color.LimeGreen : Color.IndianRed;
        }
    }
}
