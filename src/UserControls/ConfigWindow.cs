/*
 * Builds the settings window with a Game tab (language, GroundLootDense, HighlightedItems,
 * EscapeCloseAll) and a Network tab (IPAddress, Port). Each control starts from the current Config
 * value. Every checkbox or text change writes its value into Config and saves Config at once
 * through Save. AddSection and AddTextBox build the repeated layouts: a titled section, and a text
 * field inside one. Choosing a language saves it, reloads the texts and sends a StartGame request;
 * the static Reopen flag then makes the window show itself again when it is next given a parent.
 */
using System.Windows.Forms;
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using C = Library.Network.ClientPackets;

namespace Client.UserControls
{
    /// <summary>The settings window: its tabs are DXConfigTabs with a section for each setting; each change is saved at once.</summary>
    public sealed class ConfigWindow : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        /// <summary>
        /// The order here sets the order of the language checkboxes. Each entry is compared with
        /// Config.Language and passed to ChangeLanguage as it stands.
        /// </summary>
        public static readonly string[] Languages = { "English", "Polish" };
        /// <summary>Set when the language changes, so the window shows again in the scene rebuilt in the new language.</summary>
        private static bool Reopen;

        public DXTabControl TabControl;
        public DXConfigTab GameTab, NetworkTab;
        public DXCheckBox[] LanguageBoxes;
        public DXCheckBox GroundLootDenseBox, EscapeCloseAllBox;
        public DXTextBox HighlightedItemsBox, IPAddressBox, PortBox;

        public ConfigWindow()
        {
            Text = CEnvir.Language.CommonControlConfigWindowTitle;
            SetClientSize(new Size(360, 220));
            Location = new Point(300, 120);
            // The tab control covers the whole client area, so both tabs share its size.
            TabControl = new DXTabControl { Parent = this, Location = ClientArea.Location, Size = ClientArea.Size };
            GameTab = new DXConfigTab { Parent = TabControl, TabButton = { Label = { Text = CEnvir.Language.CommonControlConfigWindowGameTabLabel } } };
            NetworkTab = new DXConfigTab { Parent = TabControl, TabButton = { Label = { Text = CEnvir.Language.CommonControlConfigWindowNetworkTabLabel } } };

            DXConfigSection section = AddSection(GameTab, CEnvir.Language.CommonControlConfigWindowGraphicsTabLanguageLabel, 46);
            // Boxes are spaced 100 pixels apart: the second entry ("Polish", i = 1) sits at x =
            // 120. A box starts checked only if its text equals Config.Language, so an unlisted
            // language leaves none checked.
            LanguageBoxes = Languages.Select((x, i) => new DXCheckBox { Parent = section, Location = new Point(20 + i * 100, 24), Label = { Text = x }, Checked = Config.Language == x }).ToArray();
            foreach (DXCheckBox box in LanguageBoxes)
                box.CheckedChanged += (o, e) =>
                {
                    // Unchecking the current language puts its box back to checked through
                    // SetSilentState, so clicks can never leave no language chosen. Checking
                    // another box goes through ChangeLanguage, which sets every box's state.
                    if (!box.Checked) box.SetSilentState(true);
                    else ChangeLanguage(box.Label.Text);
                };

            section = AddSection(GameTab, CEnvir.Language.GroundLootDenseLabel, 70);
            GroundLootDenseBox = new DXCheckBox { Parent = section, Location = new Point(20, 24), Label = { Text = CEnvir.Language.GroundLootDenseLabel }, Checked = Config.GroundLootDense, Hint = CEnvir.Language.GroundLootDenseHint };
            GroundLootDenseBox.CheckedChanged += (o, e) => Save(() => Config.GroundLootDense = GroundLootDenseBox.Checked);
            // A grey, word-wrapped label under the checkbox shows the same hint text. It sits in
            // the 30 pixels below the box, which is why this section is 70 high rather than 46.
            new DXLabel { Parent = section, AutoSize = false, Location = new Point(20, 40), Size = new Size(section.Size.Width - 30, 30), DrawFormat = TextFormatFlags.WordBreak, IsControl = false, ForeColour = Color.Gray, Outline = false, Text = CEnvir.Language.GroundLootDenseHint };

            section = AddSection(GameTab, CEnvir.Language.CommonControlConfigWindowGameTabItemNameLabel, 52);
            HighlightedItemsBox = AddTextBox(section, Config.HighlightedItems, x => Config.HighlightedItems = x);

            section = AddSection(GameTab, CEnvir.Language.CommonControlConfigWindowGameSectionSettingsLabel, 46);
            EscapeCloseAllBox = new DXCheckBox { Parent = section, Location = new Point(20, 24), Label = { Text = CEnvir.Language.CommonControlConfigWindowGameTabEscapeCloseAllLabel }, Checked = Config.EscapeCloseAll };
            EscapeCloseAllBox.CheckedChanged += (o, e) => Save(() => Config.EscapeCloseAll = EscapeCloseAllBox.Checked);

            IPAddressBox = AddTextBox(AddSection(NetworkTab, CEnvir.Language.CommonControlConfigWindowNetworkTabUseIPAddressLabel, 52), Config.IPAddress, x => Config.IPAddress = x);
            // A port is stored only if the text parses to a whole number from 1 to 65535. For
            // "70000" or an empty box Config.Port keeps its old value, but Save still writes the
            // config file.
            PortBox = AddTextBox(AddSection(NetworkTab, CEnvir.Language.CommonControlConfigWindowNetworkTabUsePortLabel, 52), Config.Port.ToString(), x => { if (int.TryParse(x, out int port) && port >= 1 && port <= 65535) Config.Port = port; });
        }

        private static DXConfigSection AddSection(DXConfigTab tab, string title, int height)
        {
            // Sections are 16 pixels narrower than their tab. AddTextBox then makes its field 40
            // narrower than the section, starting 20 in.
            DXConfigSection section = new DXConfigSection { Parent = tab, Size = new Size(tab.Size.Width - 16, height) };
            new DXLabel { Parent = section, Location = new Point(8, 4), ForeColour = Constants.PrimaryColour, IsControl = false, Text = title };
            tab.AddSection(section);
            return section;
        }

        private static DXTextBox AddTextBox(DXConfigSection section, string text, Action<string> set)
        {
            DXTextBox box = new DXTextBox { Parent = section, Location = new Point(20, 24), Size = new Size(section.Size.Width - 40, 20), TextBox = { Text = text } };
            // TextChanged fires on each edit, so typing "abc" stores and saves the whole Config
            // three times, once after each character.
            box.TextBox.TextChanged += (o, e) => Save(() => set(box.TextBox.Text));
            return box;
        }

        /// <summary>
        /// The change is applied before ConfigReader.Save runs, so the written file holds the new
        /// value. Every setting in this window goes through here.
        /// </summary>
        private static void Save(Action change)
        {
            change();
            ConfigReader.Save(typeof(Config));
        }

        /// <summary>Loads the language's texts and asks the server to start the game again, so the scene is made anew in them.</summary>
        public void ChangeLanguage(string language)
        {
            // Matching is by label text, so exactly the box labelled with the chosen language ends
            // up checked, provided it is in Languages.
            foreach (DXCheckBox box in LanguageBoxes) box.SetSilentState(box.Label.Text == language);
            Save(() => Config.Language = language);
            // LoadLanguage runs only after Config.Language has been set and saved.
            CEnvir.LoadLanguage();
            // Reopen is set only while a connection exists, but the StartGame request is queued
            // either way.
            Reopen = CEnvir.Connection != null;
            CEnvir.Enqueue(new C.StartGame { CharacterName = Config.CharacterName });
        }

        public override void OnParentChanged(DXControl oValue, DXControl nValue)
        {
            base.OnParentChanged(oValue, nValue);
            // Reopen is static, so a ConfigWindow built for the rebuilt scene sees it. Being
            // detached (nValue null) is ignored, and the flag is cleared so the window shows only
            // once after each language change.
            if (nValue == null || !Reopen) return;
            Reopen = false;
            Visible = true;
        }
    }
}
