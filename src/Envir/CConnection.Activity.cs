/*
 * Routes activity, event calendar, PvP event, daily reward and hunt analyzer packets to their
 * game-scene windows, doing nothing while no game scene exists.
 */
using Client.Scenes;
using Client.Scenes.Views;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public partial class CConnection
    {
        public void Process(S.ActivityList p)
        {
            GameScene.Game?.ActivityBox.SetInformation(p);
        }

        public void Process(S.EventCalendarList p)
        {
            GameScene.Game?.EventCalendarBox.SetEntries(p.Entries, p.ServerTime);
        }

        public void Process(S.PvpEventInfo p)
        {
            GameScene.Game?.PvpEventBox.ReceiveInfo(p);
        }

        public void Process(S.DailyRewardInfo p)
        {
            GameScene.Game?.DailyRewardBox.ReceiveInfo(p);
        }

        public void Process(S.DailyRewardClaimed p)
        {
            GameScene.Game?.DailyRewardBox.RewardClaimed(p);
            // The claim packet also carries the new inventory, applied after the reward window
            // learns of the claim.
            GameScene.Game?.SetInventory(p.Inventory);
        }

        public void Process(S.HuntAnalyzerGain p)
        {
            HuntAnalyzerDialog box = GameScene.Game?.HuntAnalyzerBox;
            // The box is fetched once and checked, since four calls follow; each gain goes to its
            // own counter.
            if (box == null) return;
            box.AddExperience(p.Experience);
            box.AddGold(p.Gold);
            box.AddFamePoints(p.FamePoints);
            box.AddIntegral(p.Integral);
        }

        public void Process(S.HuntAnalyzerKill p)
        {
            GameScene.Game?.HuntAnalyzerBox.AddKill(p.MonsterIndex, p.MonsterName, p.MonsterLevel, p.MapName, p.MapFileName, p.IsBoss, p.IsSub, p.TimeToKill);
        }

        public void Process(S.HuntAnalyzerLoot p)
        {
            GameScene.Game?.HuntAnalyzerBox.AddLoot(p.ItemIndex, p.ItemName, p.Count, p.VendorGold);
        }
    }
}
