/*
 * Sets the current map from the start information, then creates the guild, help, master, teleport,
 * big map and announcement windows, with menu toggles for most of them. ShowAnnouncement sizes and
 * centres the announcement box around its text and copies the text to chat. The help window
 * remembers the language it last showed and refreshes its text when shown or hidden after the
 * language has changed.
 */
using Client.Controls;
using Client.Envir;
using Client.Envir.Translations;
using Client.Scenes.Views;
using Library;
using Library.SystemModels;

namespace Client.Scenes
{
    public partial class GameScene
    {
        public MapInfo CurrentMap;
        public GuildDialog GuildBox;
        public HelpDialog HelpBox;
        public MasterDialog MasterBox;
        public UniversalTeleportDialog UniversalTeleportBox;
        public BigMapDialog BigMapBox;
        public AnnouncementLabel AnnouncementBox;
        public DXLabel AnnouncementText;
        private StringMessages HelpLanguage;

        partial void CreateGuildWindows()
        {
            // With no start information, map index 0 is looked up.
            CurrentMap = Globals.Find(Globals.MapInfoList, CEnvir.StartInformation?.MapIndex ?? 0);

            GuildBox = new GuildDialog { Parent = this, Visible = false, Location = new Point(300, 120) };
            MenuBox.AddButton(CEnvir.Language.MenuDialogGuildButtonLabel, () => GuildBox.Visible = !GuildBox.Visible);

            // The help window's background art is missing, so it gets a size and a face here and its title and close button are placed on them.
            HelpBox = new HelpDialog { Size = new Size(726, 392), BackColour = Color.FromArgb(16, 8, 8), Border = true, Location = new Point(150, 100) };
            // Centres the title. For example, 726 wide with a title 100 wide gives x = 313.
            HelpBox.TitleLabel.Location = new Point((HelpBox.Size.Width - HelpBox.TitleLabel.Size.Width) / 2, 8);
            HelpBox.CloseButton.Size = new Size(20, 20);
            HelpBox.CloseButton.Label.Text = "X";
            // Sits flush against the right edge: 726 - 20 - 1 = 705.
            HelpBox.CloseButton.Location = new Point(HelpBox.Size.Width - HelpBox.CloseButton.Size.Width - 1, 0);
            HelpBox.Parent = this;
            HelpBox.LoadSettings();
            // Hidden after LoadSettings, so the window always starts hidden whatever was loaded.
            HelpBox.Visible = false;
            HelpLanguage = CEnvir.Language;
            // VisibleChanged fires on both showing and hiding. The language check means
            // RefreshLanguage runs once per language change, not on every toggle.
            HelpBox.VisibleChanged += (o, e) =>
            {
                if (HelpLanguage == CEnvir.Language) return;
                HelpLanguage = CEnvir.Language;
                HelpBox.RefreshLanguage();
            };
            MenuBox.AddButton(CEnvir.Language.MenuDialogHelpButtonLabel, () => HelpBox.Visible = !HelpBox.Visible);

            MasterBox = new MasterDialog { Parent = this, Visible = false, Location = new Point(380, 200) };
            MenuBox.AddButton(CEnvir.Language.MasterDialogTitle, () => MasterBox.Visible = !MasterBox.Visible);

            // No menu button is added for the teleport window here.
            UniversalTeleportBox = new UniversalTeleportDialog { Parent = this, Visible = false, Location = new Point(300, 150) };

            BigMapBox = new BigMapDialog { Parent = this, Visible = false, Location = new Point(250, 100) };
            // The big map starts on the map taken from the start information.
            BigMapBox.SetMap(CurrentMap);
            MenuBox.AddButton(CEnvir.Language.CommonControlMiniMapBigMapHint, () => BigMapBox.Visible = !BigMapBox.Visible);

            AnnouncementBox = new AnnouncementLabel { Parent = this, Visible = false, HasTitle = false, BackColour = Color.FromArgb(40, 20, 60) };
            // The text sits at (10, 8) inside the box, and ShowAnnouncement sizes the box around
            // it.
            AnnouncementText = new DXLabel { Parent = AnnouncementBox, Location = new Point(10, 8), ForeColour = Color.DeepSkyBlue, Font = new Font(Config.FontName, CEnvir.FontSize(11F), FontStyle.Bold), IsControl = false };
        }

        /// <summary>Shows a server announcement across the top of the scene until closed or replaced.</summary>
        public void ShowAnnouncement(string text)
        {
            AnnouncementText.Text = text;
            // Pads the text by 50 px across and 16 down. For example, text 300x20 gives a 350x36
            // box, leaving 40 px to the right of the text.
            AnnouncementBox.Size = new Size(AnnouncementText.Size.Width + 50, AnnouncementText.Size.Height + 16);
            // Centred 40 px below the top. For example, a scene 1024 wide and a box 350 wide give
            // x = 337.
            AnnouncementBox.Location = new Point((Size.Width - AnnouncementBox.Size.Width) / 2, 40);
            AnnouncementBox.Visible = true;
            // The text also goes to chat, so it stays readable after the box is closed.
            ReceiveChat(text, MessageType.Announcement);
        }
    }
}
