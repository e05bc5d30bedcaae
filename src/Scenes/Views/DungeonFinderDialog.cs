/*
 * Requests the raid list each time the window is shown. On each reply it rebuilds one row per
 * raid, stacked 72 pixels apart under the header label, and resizes the window to fit them. Every
 * reply stores the offset between server time and local time. On each frame while the window is
 * visible, the rows get the local clock shifted onto server time, and a change of Config.Language
 * since the last pass also makes each row re-read its text.
 */
using Client.Controls;
using Client.Envir;
using Client.UserModels;
using Library;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Client.Scenes.Views
{
    /// <summary>The Dungeon Finder's raid list: one TowerRaidRow per raid the server lists, counting down on server time.</summary>
    public sealed class DungeonFinderDialog : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public readonly List<TowerRaidRow> Rows = new List<TowerRaidRow>();
        private readonly DXLabel RaidsLabel;
        private TimeSpan ServerOffset;
        private string LastLanguage;

        /// <summary>
        /// Polish is picked only when Config.Language is exactly "Polish"; any other value gives
        /// English.
        /// </summary>
        public static string L(string polish, string english) => Config.Language == "Polish" ? polish : english;

        public DungeonFinderDialog()
        {
            TitleLabel.Text = CEnvir.Language.DungeonFinderTitle;
            SetClientSize(new Size(515, 20));
            RaidsLabel = new DXLabel { Parent = this, Location = new Point(ClientArea.X, ClientArea.Y), ForeColour = Color.FromArgb(198, 166, 99), IsControl = false, Text = CEnvir.Language.DungeonFinderRaidsTab };
        }

        public override void OnVisibleChanged(bool oValue, bool nValue)
        {
            base.OnVisibleChanged(oValue, nValue);
            // The request goes out only when the window is shown, not when it is hidden.
            if (nValue) CEnvir.Enqueue(new C.TowerRaidListRequest());
        }

        public void SetRaids(S.TowerRaidList p)
        {
            // If the server clock is 5 seconds ahead, the offset is +5 s, and the rows count down
            // against CEnvir.Now + 5 s.
            ServerOffset = p.ServerTime - CEnvir.Now;
            // Old rows are disposed rather than reused. A null raid list leaves the window with no
            // rows.
            foreach (TowerRaidRow row in Rows) row.Dispose();
            Rows.Clear();
            foreach (ClientTowerRaidInfo info in p.Raids ?? new List<ClientTowerRaidInfo>())
                Rows.Add(new TowerRaidRow { Parent = this, Location = new Point(ClientArea.X, ClientArea.Y + 20 + Rows.Count * 72), Info = info });
            SetClientSize(new Size(515, 20 + Rows.Count * 72));
            // The rows just built already have current text, so the language is marked as seen
            // before the first timer pass.
            LastLanguage = Config.Language;
            RefreshTimers();
        }

        public override void Process()
        {
            base.Process();
            if (Visible) RefreshTimers();
        }

        private void RefreshTimers()
        {
            // Comparing with the language stored on the last pass means each row re-reads its text
            // once per change, not once per frame.
            bool languageChanged = LastLanguage != Config.Language;
            LastLanguage = Config.Language;
            foreach (TowerRaidRow row in Rows)
            {
                if (languageChanged) row.RefreshLanguage();
                row.RefreshTimer(CEnvir.Now + ServerOffset);
            }
        }
    }
}
