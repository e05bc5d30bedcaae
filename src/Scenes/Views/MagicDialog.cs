/*
 * Builds the spell book lazily. The tabs are made the first time the window is shown: one MagicTab
 * per school among the spells of the user's class, in school order, each filled with one MagicCell
 * per spell. Once any tab exists, later showings only refresh the level in each cell. The class
 * used is therefore the one at the first showing that produced tabs.
 */
using Client.Controls;
using Client.Envir;
using Client.Models;
using Client.UserModels;
using Library;
using Library.SystemModels;

namespace Client.Scenes.Views
{
    /// <summary>The spell book: a tab per magic school of the player's class, each holding a cell per spell.</summary>
    public sealed class MagicDialog : DXWindow
    {
        public override WindowType Type => WindowType.None;
        public override bool CustomSize => false;
        public override bool AutomaticVisibility => false;

        public DXTabControl Tabs;
        public readonly List<MagicTab> SchoolTabs = new List<MagicTab>();

        public MagicDialog()
        {
            Text = CEnvir.Language.MagicDialogTitle;
            SetClientSize(new Size(300, 360));
            Tabs = new DXTabControl { Parent = this, Location = ClientArea.Location, Size = ClientArea.Size };
        }

        public override void OnVisibleChanged(bool oValue, bool nValue)
        {
            base.OnVisibleChanged(oValue, nValue);
            // Hiding the window does no work.
            if (!nValue) return;
            if (SchoolTabs.Count == 0) CreateTabs();
            // Levels are re-read on each showing because the user may have learned or levelled
            // spells while the book was closed.
            foreach (MagicCell cell in SchoolTabs.SelectMany(x => x.ContentContainer.Controls.OfType<MagicCell>())) cell.RefreshLevel();
        }

        private void CreateTabs()
        {
            // With no user yet, the Warrior spells are used.
            MirClass mirClass = MapObject.User?.Class ?? MirClass.Warrior;
            foreach (IGrouping<MagicSchool, MagicInfo> school in Globals.MagicInfoList.Binding.Where(x => x.Class == mirClass).GroupBy(x => x.School).OrderBy(x => x.Key))
            {
                MagicTab tab = new MagicTab(school.Key);
                // The tab's label text is copied from the tab button's hint.
                tab.TabButton.Label.Text = tab.TabButton.Hint;
                foreach (MagicInfo info in school) new MagicCell(info) { Parent = tab.ContentContainer };
                tab.Parent = Tabs;
                tab.RefreshHeader();
                SchoolTabs.Add(tab);
            }
        }
    }
}
