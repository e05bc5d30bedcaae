/*
 * Shows one guild shop entry as a fixed-size row: an icon, a name, a cost, a line of requirements
 * and a buy button. The entry is either a shop item or a guild boost upgrade. Bind fills the row
 * and stores the slot index. The buy button's handler reads that index, asks for confirmation and,
 * on Yes, enqueues a GuildShopBuy packet carrying it. When Bind gets both boost data and shop
 * data, the boost data wins and the shop item is ignored.
 */
using System;
using System.Drawing;
using System.Linq;
using Client.Controls;
using Client.Envir;
using Library;
using Library.Network.ClientPackets;
using Library.SystemModels;
using MirDB;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace Client.Scenes.Views
{
    public sealed class GuildShopRow : DXControl
    {
        public DXLabel NameLabel;
        public DXLabel CostLabel;
        public DXLabel RequirementLabel;
        public DXButton BuyButton;
        public DXItemCell IconCell;
        /// <summary>
        /// IconCell displays slot 0 of this one-element grid, so the row needs no shared inventory
        /// to show its icon.
        /// </summary>
        private readonly ClientUserItem[] _grid = new ClientUserItem[1];
        /// <summary>
        /// The value -1 means the row is not bound. The click handler returns early while it stays
        /// negative.
        /// </summary>
        private int _slotIndex = -1;

        public GuildShopRow()
        {
            Size = new Size(410, 44);
            Border = true;
            BorderColour = Color.FromArgb(90, 90, 90);

            IconCell = new DXItemCell
            {
                Parent = this,
                Location = new Point(5, 4),
                Size = new Size(36, 36),
                GridType = GridType.None,
                ItemGrid = _grid,
                Slot = 0,
                ReadOnly = true
            };

            NameLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(48, 5),
                AutoSize = false,
                Size = new Size(185, 16),
                ForeColour = Color.White,
                Font = new Font(Config.FontName, 8.5F, FontStyle.Bold)
            };

            CostLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(48, 21),
                AutoSize = false,
                Size = new Size(120, 16),
                ForeColour = Color.FromArgb(198, 166, 99)
            };

            RequirementLabel = new DXLabel
            {
                Parent = this,
                Location = new Point(170, 21),
                AutoSize = false,
                Size = new Size(155, 16),
                ForeColour = Color.Silver,
                DrawFormat = System.Windows.Forms.TextFormatFlags.EndEllipsis
            };

            BuyButton = new DXButton
            {
                Parent = this,
                Location = new Point(332, 10),
                Size = new Size(70, 24),
                ButtonType = ButtonType.SmallButton,
                Label = { Text = CEnvir.Language.GuildShopRowBuyButtonLabel }
            };

            BuyButton.MouseClick += (o, e) =>
            {
                if (_slotIndex < 0) return;

                DXMessageBox confirm = new DXMessageBox(CEnvir.Language.GuildShopRowConfirmMessage, CEnvir.Language.GuildShopRowConfirmCaption, DXMessageBoxButtons.YesNo);
                // The packet is sent only when Yes is pressed. It reads _slotIndex at that moment,
                // not when the box opened, so a Bind in between changes which slot is bought.
                confirm.YesButton.MouseClick += (o1, e1) => CEnvir.Enqueue(new GuildShopBuy { Slot = _slotIndex });
            };
        }

        public void Bind(int slotIndex, GuildShopItemInfo shopInfo, GuildBoostInfo boostInfo, ClientGuildInfo guildInfo, bool canBuy)
        {
            _slotIndex = slotIndex;
            // The row is hidden only when neither a shop item nor a boost is given.
            Visible = shopInfo != null || boostInfo != null;

            // Clears every field so a hidden row keeps no text or icon from an earlier Bind if it
            // is shown again.
            if (shopInfo == null && boostInfo == null)
            {
                IconCell.Item = null;
                NameLabel.Text = string.Empty;
                CostLabel.Text = string.Empty;
                RequirementLabel.Text = string.Empty;
                BuyButton.Enabled = false;
                BuyButton.Label.Text = CEnvir.Language.GuildShopRowBuyButtonLabel;
                return;
            }

            // Finds the viewing player's own member record by matching UserIndex. It is null
            // without guild info or membership, and then both contribution checks fail.
            ClientGuildMemberInfo local = guildInfo?.Members?.FirstOrDefault(x => x.Index == guildInfo.UserIndex);
            if (boostInfo != null)
            {
                // Takes the guild's current level for this boost from ShopUpgrades. A boost with
                // no recorded upgrade counts as level 0.
                int currentLevel = guildInfo?.ShopUpgrades?.FirstOrDefault(x => x.BoostIndex == boostInfo.Index)?.Level ?? 0;
                // Clamps the maximum level to at least 1. For example, MaxLevel 0 becomes 1, so an
                // unbought boost shows level 0 of 1 and can still be upgraded.
                int maxLevel = Math.Max(1, boostInfo.MaxLevel);
                bool guildLevel = guildInfo != null && guildInfo.GuildLevel >= boostInfo.RequiredGuildLevel;
                bool memberContribution = local != null && local.TotalContribution >= boostInfo.RequiredMemberContribution;
                bool funds = guildInfo != null && guildInfo.GuildFunds >= boostInfo.Cost;

                NameLabel.Text = string.Format(CEnvir.Language.GuildShopRowLevelFormat, boostInfo.GetDisplayName(Config.Language), currentLevel, maxLevel);
                CostLabel.Text = string.Format(CEnvir.Language.GuildShopRowCostFormat, boostInfo.Cost);
                RequirementLabel.Text = string.Format(CEnvir.Language.GuildShopRowBoostRequirementFormat, boostInfo.GetDescription(Config.Language), boostInfo.RequiredGuildLevel, boostInfo.RequiredMemberContribution);
                if (boostInfo.IconItem != null) IconCell.Item = new ClientUserItem(boostInfo.IconItem, 1);
                else IconCell.Item = null;
                // For example, at level 3 of 3 the button reads Max and is disabled no matter what
                // the other checks say.
                BuyButton.Label.Text = currentLevel >= maxLevel ? CEnvir.Language.GuildShopRowMaxButtonLabel : CEnvir.Language.GuildShopRowUpgradeButtonLabel;
                // Every requirement must pass: the caller's canBuy flag, guild level, the member's
                // total contribution, guild funds, and room left to level up.
                BuyButton.Enabled = canBuy && guildLevel && memberContribution && funds && currentLevel < maxLevel;
                return;
            }

            // Looks up the item definition by name, ignoring case. The result is null when the
            // list is missing or nothing matches.
            ItemInfo item = Globals.ItemInfoList?.Binding
                .FirstOrDefault(x => string.Equals(x.ItemName, shopInfo.ItemName, StringComparison.OrdinalIgnoreCase));

            // The name falls back in order: the definition's name, the shop's display name, its
            // raw item name, then the localized unknown text.
            string itemName = item?.ItemName ?? shopInfo.DisplayName ?? shopInfo.ItemName ?? CEnvir.Language.GuildShopRowUnknownItem;
            // A count of 5 appends " x5" to the name. A count of 1 or less shows the bare name.
            NameLabel.Text = shopInfo.Count > 1 ? $"{itemName} x{shopInfo.Count}" : itemName;
            CostLabel.Text = string.Format(CEnvir.Language.GuildShopRowCostFormat, shopInfo.Cost);
            RequirementLabel.Text = string.Format(CEnvir.Language.GuildShopRowItemRequirementFormat, shopInfo.RequiredGuildLevel, shopInfo.RequiredMemberContribution);

            // Clamps the icon count to at least 1, so a count of 0 still displays a single item.
            if (item != null) IconCell.Item = new ClientUserItem(item, Math.Max(1, shopInfo.Count));
            else IconCell.Item = null;

            bool guildRequirement = guildInfo != null && guildInfo.GuildLevel >= shopInfo.RequiredGuildLevel;
            bool contributionRequirement = local != null && local.TotalContribution >= shopInfo.RequiredMemberContribution;
            bool fundsRequirement = guildInfo != null && guildInfo.GuildFunds >= shopInfo.Cost;
            BuyButton.Label.Text = CEnvir.Language.GuildShopRowBuyButtonLabel;
            // Plain items have no level cap, so the button depends only on canBuy and the three
            // requirement checks.
            BuyButton.Enabled = canBuy && guildRequirement && contributionRequirement && fundsRequirement;
        }

        private bool shopItemIsBoost(GuildShopItemInfo shopInfo)
        {
            return shopInfo != null && shopInfo.IsGuildBoost;
        }
    }
}
