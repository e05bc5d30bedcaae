/*
 * Passes anti-bot challenges and results, tower HUD and raid lists, jail time and level-milestone
 * packets to their windows in the game scene, or ignores them when no game exists.
 */
using Client.Scenes;
using Library;
using Library.SystemModels;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public partial class CConnection
    {
        public void Process(S.AntiBotChallenge p)
        {
            GameScene.Game?.AntiBotBox.ShowPrompt(p.ChallengeId, p.Pixels, p.Width, p.Height, p.Seconds);
        }

        public void Process(S.AntiBotResult p)
        {
            GameScene.Game?.AntiBotBox.ShowResult(p.Success, p.Message);
        }

        public void Process(S.TowerHudUpdate p)
        {
            GameScene.Game?.TowerHudBox.Update(p);
        }

        public void Process(S.TowerRaidList p)
        {
            GameScene.Game?.DungeonFinderBox.SetRaids(p);
        }

        public void Process(S.JailTime p)
        {
            if (GameScene.Game == null) return;
            // A positive number of seconds starts the jail countdown; zero or less stops it.
            if (p.Seconds > 0) GameScene.Game.JailBox.StartCountdown(p.Seconds);
            else GameScene.Game.JailBox.Stop();
        }

        public void Process(S.LevelMilestoneOffer p)
        {
            GameScene.Game?.LevelMilestoneBox.ShowOffer(p);
        }

        public void Process(S.LevelMilestoneSelected p)
        {
            GameScene.Game?.LevelMilestoneBox.Selected(p.Message);
        }

        public void Process(S.MilestoneAchieved p)
        {
            MilestoneInfo info = Globals.Find(Globals.MilestoneInfoList, p.MilestoneIndex);
            // Nothing is shown unless both a game scene and a matching MilestoneInfo exist; the
            // chat line uses the title in the configured language.
            if (GameScene.Game == null || info == null) return;
            GameScene.Game.MilestoneAchievedBox.Show(info);
            GameScene.Game.ReceiveChat(string.Format(CEnvir.Language.MilestoneAchievedFormat, info.GetTitle(Config.Language)), MessageType.System);
        }
    }
}
