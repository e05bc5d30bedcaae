// Stands in for the game server's answers on anti-bot checks, level milestones and the raid list.
using Library;
using Library.SystemModels;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerConnection
    {
        partial void EnterGameEvents()
        {
            if (Player.JailSeconds > 0) Enqueue(new S.JailTime { Seconds = Player.JailSeconds });
            if (Player.TowerActive) Enqueue(Player.GetTowerHud());
        }

        public void Process(C.AntiBotResponse p)
        {
            Enqueue(Player.CheckAntiBot(p.ChallengeId, p.Text));
        }

        public void Process(C.LevelMilestoneSelect p)
        {
            string message = Player.SelectMilestone(p.Level, p.Choice);
            Enqueue(new S.LevelMilestoneSelected { Message = message ?? $"There is no milestone choice {p.Choice} to make at level {p.Level}." });
            MilestoneInfo info = message == null ? null : Globals.MilestoneInfoList.Binding.FirstOrDefault(x => x.Title == $"Level {p.Level}");
            if (info != null) Enqueue(new S.MilestoneAchieved { MilestoneIndex = info.Index });
        }

        public void Process(C.TowerRaidListRequest p)
        {
            DateTime now = DateTime.Now;
            Enqueue(new S.TowerRaidList { Raids = Player.GetRaids(now), ServerTime = now });
        }
    }
}
