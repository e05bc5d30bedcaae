// Stands in for the game server's activities, season pass, event calendar, PvP event, daily reward and hunt analyzer.
using Library;
using Library.SystemModels;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerConnection
    {
        partial void EnterGameActivities()
        {
            Enqueue(Player.GetDailyRewardInfo(!Player.DailyClaimed));
        }

        public void Process(C.ActivityRequest p)
        {
            Enqueue(Player.GetActivityList(null));
        }

        public void Process(C.ActivityClaim p)
        {
            ClientActivityInfo a = Player.Activities.FirstOrDefault(x => x.Index == p.Index);
            string message;
            if (a == null) message = "No such activity.";
            else if (a.Claimed) message = $"{a.Description}: already claimed.";
            else if (a.Progress < a.RequiredAmount) message = $"{a.Description}: not finished yet ({a.Progress}/{a.RequiredAmount}).";
            else
            {
                a.Claimed = true;
                Player.SeasonPoints += PlayerState.SeasonPointsOf(a);
                message = $"Reward claimed: {a.RewardText.Replace('\n', ' ')}";
            }
            Enqueue(Player.GetActivityList(message));
        }

        public void Process(C.ActivitySeasonRewardClaim p)
        {
            ClientActivitySeasonRewardInfo r = Player.SeasonRewards.FirstOrDefault(x => x.Index == p.Index);
            Player.UpdateActivityFlags();
            string message;
            if (r == null) message = "No such season reward.";
            else if (r.Claimed) message = $"{r.Description}: already claimed.";
            else if (!r.Unlocked) message = r.PointsUnlocked ? $"{r.Description}: needs Premium." : $"{r.Description}: needs {r.RequiredPoints} points.";
            else
            {
                r.Claimed = true;
                message = $"Reward claimed: {r.RewardText}";
            }
            Enqueue(Player.GetActivityList(message));
        }

        public void Process(C.ActivitySeasonCatchUpClaim p)
        {
            string message = "No catch up points available.";
            if (Player.SeasonCatchUp > 0 && DateTime.Now >= Player.SeasonStart && DateTime.Now < Player.SeasonEnd)
            {
                message = $"Caught up: +{Player.SeasonCatchUp} Season Points.";
                Player.SeasonPoints += Player.SeasonCatchUp;
                Player.SeasonCatchUp = 0;
            }
            Enqueue(Player.GetActivityList(message));
        }

        public void Process(C.EventCalendarRequest p)
        {
            Enqueue(new S.EventCalendarList { Entries = Player.Calendar, ServerTime = DateTime.Now });
        }

        public void Process(C.PvpEventSubscribe p)
        {
            Player.PvpSubscribed = p.Subscribe;
            if (p.Subscribe) Enqueue(Player.GetPvpEventInfo());
        }

        public void Process(C.PvpEventJoin p)
        {
            if (Player.PvpState != S.PvpEventState.RegistrationOpen) SEnvir.Log("PvP join refused: registration is not open.");
            else if (!Player.PvpPlayers.Contains(Player.Name)) Player.PvpPlayers.Add(Player.Name);
            Enqueue(Player.GetPvpEventInfo());
        }

        public void Process(C.PvpEventLeave p)
        {
            if (Player.PvpState == S.PvpEventState.RegistrationOpen) Player.PvpPlayers.Remove(Player.Name);
            else if (Player.PvpState == S.PvpEventState.Running && Player.PvpPlayers.Contains(Player.Name) && !Player.PvpOut.Contains(Player.Name)) Player.PvpOut.Add(Player.Name);
            else SEnvir.Log("PvP leave refused: not taking part.");
            Enqueue(Player.GetPvpEventInfo());
        }

        public void Process(C.ClaimDailyReward p)
        {
            if (Player.DailyClaimed || Player.OutsideSafeSeconds < Player.RequiredOutsideSafeSeconds)
            {
                SEnvir.Log(Player.DailyClaimed ? "Daily reward refused: already claimed today." : "Daily reward refused: not enough time outside the safe zone.");
                Enqueue(Player.GetDailyRewardInfo(false));
                return;
            }
            Globals.DailyRewardEntry entry = Globals.GetDailyReward(Player.DailyDay, Player.DailyTier, Player.DailyRebirth);
            foreach (Globals.DailyRewardComponent c in entry?.Components ?? new List<Globals.DailyRewardComponent>())
            {
                ItemInfo info = Globals.ItemInfoList.Binding.FirstOrDefault(x => x.ItemName == c.ItemName);
                int slot = Player.FreeInventorySlot();
                if (info?.ItemEffect == ItemEffect.Gold) Player.Gold += c.Amount;
                else if (info != null && slot >= 0) Player.Inventory[slot] = new ClientUserItem(info, c.Amount);
            }
            Player.DailyClaimed = true;
            Player.LastDailyClaim = DateTime.Today;
            Enqueue(new S.DailyRewardClaimed { DayIndex = Player.DailyDay, Inventory = Player.Inventory });
        }

        public void Process(C.HuntAnalyzerState p)
        {
            Player.HuntAnalyzerEnabled = p.Enabled;
        }
    }
}
