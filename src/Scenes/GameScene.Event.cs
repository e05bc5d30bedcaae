/*
 * Creates the anti-bot, tower HUD, dungeon finder, jail, level milestone and milestone achieved
 * windows, with a menu toggle for the dungeon finder only.
 */
using Client.Envir;
using Client.Scenes.Views;

namespace Client.Scenes
{
    public partial class GameScene
    {
        public AntiBotDialog AntiBotBox;
        public TowerHudDialog TowerHudBox;
        public DungeonFinderDialog DungeonFinderBox;
        public JailPenaltyView JailBox;
        public LevelMilestoneDialog LevelMilestoneBox;
        public MilestoneAchievedDialog MilestoneAchievedBox;

        partial void CreateEventWindows()
        {
            // AntiBotBox and the two milestone windows don't set Visible, so they keep the
            // control's default state.
            AntiBotBox = new AntiBotDialog { Parent = this };
            TowerHudBox = new TowerHudDialog { Parent = this, Visible = false };
            // Placed after construction because the position depends on the window's own size. For
            // example, a scene 1024 wide and a HUD 200 wide give x = 814.
            TowerHudBox.Location = new Point(Size.Width - TowerHudBox.Size.Width - 10, 60);
            DungeonFinderBox = new DungeonFinderDialog { Parent = this, Visible = false, Location = new Point(120, 80) };
            JailBox = new JailPenaltyView { Parent = this, Visible = false };
            // Centred across the scene, 10 px from the top.
            JailBox.Location = new Point((Size.Width - JailBox.Size.Width) / 2, 10);
            LevelMilestoneBox = new LevelMilestoneDialog { Parent = this };
            MilestoneAchievedBox = new MilestoneAchievedDialog { Parent = this };
            // Centred both ways, using the window's size once it exists.
            MilestoneAchievedBox.Location = new Point((Size.Width - MilestoneAchievedBox.Size.Width) / 2, (Size.Height - MilestoneAchievedBox.Size.Height) / 2);
            MenuBox.AddButton(CEnvir.Language.DungeonFinderTitle, () => DungeonFinderBox.Visible = !DungeonFinderBox.Visible);
        }
    }
}
