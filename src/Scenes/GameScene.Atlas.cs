/*
 * Creates the monster drop list, drop items, codex and boss tracker windows hidden under the
 * scene, and adds menu toggles for the codex and boss tracker.
 */
using Client.Envir;
using Client.Scenes.Views;

namespace Client.Scenes
{
    public partial class GameScene
    {
        public MonsterDropListDialog AtlasBox;
        public MonsterDropItemsDialog MonsterDropItemsBox;
        public CodexDialog CodexBox;
        public BossTrackerDialog BossTrackerBox;

        partial void CreateAtlasWindows()
        {
            // AtlasBox and MonsterDropItemsBox get no menu button here, so they appear only when
            // other code makes them visible.
            AtlasBox = new MonsterDropListDialog { Parent = this, Visible = false };
            MonsterDropItemsBox = new MonsterDropItemsDialog { Parent = this, Visible = false };
            CodexBox = new CodexDialog { Parent = this, Visible = false };
            BossTrackerBox = new BossTrackerDialog { Parent = this, Visible = false };
            MenuBox.AddButton(CEnvir.Language.MenuDialogCodexButtonLabel, () => CodexBox.Visible = !CodexBox.Visible);
            MenuBox.AddButton(CEnvir.Language.BossTrackerTitle, () => BossTrackerBox.Visible = !BossTrackerBox.Visible);
        }
    }
}
