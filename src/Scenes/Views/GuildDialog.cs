/*
 * Builds a two-tab guild window. The home tab has level and funds labels and a button that
 * switches to the shop tab. The shop tab has one GuildShopRow per shop item from Globals, ordered
 * by Index and spaced 46 pixels apart, and each row keeps its item in Tag. RefreshGuild reads the
 * Guild field, rewrites the labels and rebinds every row from its Tag. Nothing here assigns Guild,
 * so RefreshGuild has to be called again after it changes.
 */
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    /// <summary>The guild window, as far as its shop goes: the guild's level and funds, and the shop's rows.</summary>
    public sealed class GuildDialog : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public ClientGuildInfo Guild;
        public DXTabControl Tabs;
        public DXTab HomeTab, ShopTab;
        public DXLabel LevelLabel, FundsLabel;
        public DXButton ShopButton;
        public List<GuildShopRow> ShopRows = new List<GuildShopRow>();

        public GuildDialog()
        {
            Text = CEnvir.Language.GuildDialogTitle;
            SetClientSize(new Size(430, 200));
            Tabs = new DXTabControl { Parent = this, Location = ClientArea.Location, Size = ClientArea.Size };
            HomeTab = new DXTab { Parent = Tabs, TabButton = { Label = { Text = CEnvir.Language.GuildDialogHomeTabLabel } } };
            ShopTab = new DXTab { Parent = Tabs, TabButton = { Label = { Text = CEnvir.Language.GuildDialogShopTabLabel } } };

            LevelLabel = new DXLabel { Parent = HomeTab, Location = new Point(10, 10), ForeColour = Color.White };
            FundsLabel = new DXLabel { Parent = HomeTab, Location = new Point(10, 30), ForeColour = Color.White };
            ShopButton = new DXButton { Parent = HomeTab, Location = new Point(10, 60), Label = { Text = CEnvir.Language.GuildDialogMemberOpenGuildShopButtonLabel } };
            // The button only switches tabs and sends nothing.
            ShopButton.MouseClick += (o, e) => Tabs.SelectedTab = ShopTab;

            new DXLabel { Parent = ShopTab, Location = new Point(10, 4), ForeColour = Color.FromArgb(198, 166, 99), Text = CEnvir.Language.GuildDialogShopHeaderLabel };
            foreach (GuildShopItemInfo info in Globals.GuildShopItemInfoList.Binding.OrderBy(x => x.Index))
                ShopRows.Add(new GuildShopRow { Parent = ShopTab, Location = new Point(10, 22 + ShopRows.Count * 46), Tag = info });
            // At this point Guild is still null, so the labels read level 0 and funds 0, and every
            // row is bound with buying off.
            RefreshGuild();
        }

        /// <summary>Shows the guild's state; each row is bound to its shop item (and the boost it buys), slot = the item's Index.</summary>
        public void RefreshGuild()
        {
            LevelLabel.Text = $"{CEnvir.Language.GuildDialogHomeTabStatsGuildLevelLabel} {Guild?.GuildLevel ?? 0}";
            // The #,##0 format groups thousands, so 1234567 shows as 1,234,567, with the separator
            // taken from the current culture.
            FundsLabel.Text = $"{CEnvir.Language.GuildDialogHomeTabNoticeStatsGuildFundsLabel} {Guild?.GuildFunds ?? 0:#,##0}";
            // Buying needs a guild and is off for an observer. A missing Game counts as not
            // observing.
            bool canBuy = Guild != null && !(GameScene.Game?.Observer ?? false);
            foreach (GuildShopRow row in ShopRows)
            {
                // The cast relies on each row's Tag being the GuildShopItemInfo the constructor
                // stored there.
                GuildShopItemInfo info = (GuildShopItemInfo)row.Tag;
                row.Bind(info.Index, info, info.Boost, Guild, canBuy);
            }
        }
    }
}
