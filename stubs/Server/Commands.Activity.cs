// Stands in for the game server's admin console: kills for activities and the hunt analyzer, the PvP event's
// course and a new day's daily reward.
using Library;
using Library.SystemModels;
using S = Library.Network.ServerPackets;

namespace Server
{
    public static partial class Commands
    {
        private static readonly Random Random = new Random();

        /// <summary>kill MONSTER [COUNT]: the player kills a monster (index): activity progress, and gains, kill and loot reports while the hunt analyzer is on.</summary>
        public static void Kill(string[] args)
        {
            PlayerState player = SEnvir.Player;
            MonsterInfo monster = Globals.Find(Globals.MonsterInfoList, int.Parse(args[0])) ?? throw new ArgumentException($"no monster {args[0]}");
            MapInfo map = Globals.Find(Globals.MapInfoList, player.MapIndex);
            for (int n = args.Length > 1 ? int.Parse(args[1]) : 1; n > 0; n--)
            {
                foreach (ClientActivityInfo a in player.Activities.Where(x => !x.Claimed && x.Progress < x.RequiredAmount && (string.IsNullOrEmpty(x.TargetText) || x.TargetText == monster.MonsterName)))
                    a.Progress++;
                long gold = 0;
                List<DropInfo> drops = Globals.DropInfoList.Binding.Where(x => x.Monster == monster && x.Chance > 0 && Random.Next(x.Chance) == 0).ToList();
                foreach (DropInfo drop in drops.Where(x => x.Item.ItemEffect == ItemEffect.Gold)) gold += drop.Amount;
                player.Experience += monster.Level * 10;
                player.Gold += gold;
                SEnvir.Log($"{player.Name} killed {monster.MonsterName}: {monster.Level * 10} exp, {gold} gold, {drops.Count} drop(s).");
                if (!player.HuntAnalyzerEnabled) continue;
                Push(new S.HuntAnalyzerGain { Experience = monster.Level * 10, Gold = gold, FamePoints = monster.IsBoss ? monster.Level : 0, Integral = 1 });
                Push(new S.HuntAnalyzerKill { MonsterIndex = monster.Index, MonsterName = monster.MonsterName, MonsterLevel = monster.Level, MapName = map?.Description, MapFileName = map?.FileName, IsBoss = monster.IsBoss, IsSub = monster.IsSub, TimeToKill = 500 + monster.Stats[Stat.MaxHP] * 2 });
                foreach (DropInfo drop in drops.Where(x => x.Item.ItemEffect != ItemEffect.Gold))
                    Push(new S.HuntAnalyzerLoot { ItemIndex = drop.Item.Index, ItemName = drop.Item.ItemName, Count = drop.Amount, VendorGold = 0 });
            }
        }

        /// <summary>pvp open [ffa|1v1] [MINUTES] | pvp start [MINUTES] | pvp out NAME | pvp end: the PvP event's course, pushed to subscribers.</summary>
        public static void Pvp(string[] args)
        {
            PlayerState player = SEnvir.Player;
            int minutes = args.Select(x => int.TryParse(x, out int m) ? m : 0).FirstOrDefault(x => x > 0);
            switch (args.FirstOrDefault())
            {
                case "open":
                    player.PvpState = S.PvpEventState.RegistrationOpen;
                    player.PvpMode = args.Contains("ffa") ? S.PvpRewardMode.FFA : S.PvpRewardMode.Tournament1v1;
                    player.PvpRegistrationEnd = DateTime.Now.AddMinutes(minutes > 0 ? minutes : 10);
                    player.PvpPlayers = new List<string> { "Ava", "Borys", "Cyra" };
                    player.PvpOut.Clear();
                    player.PvpKills.Clear();
                    player.PvpDeaths.Clear();
                    break;
                case "start":
                    player.PvpState = S.PvpEventState.Running;
                    player.PvpEventEnd = DateTime.Now.AddMinutes(minutes > 0 ? minutes : 30);
                    break;
                case "out":
                    string loser = args[1], winner = player.PvpPlayers.FirstOrDefault(x => x != loser && !player.PvpOut.Contains(x));
                    player.PvpOut.Add(loser);
                    player.PvpDeaths[loser] = player.PvpDeaths.TryGetValue(loser, out int d) ? d + 1 : 1;
                    if (winner != null) player.PvpKills[winner] = player.PvpKills.TryGetValue(winner, out int k) ? k + 1 : 1;
                    break;
                case "end":
                    player.PvpState = S.PvpEventState.None;
                    break;
                default:
                    throw new ArgumentException("pvp open|start|out|end");
            }
            if (player.PvpSubscribed) Push(player.GetPvpEventInfo());
        }

        /// <summary>daily [DAY]: a new day begins (day 1-7, else the next one); the daily reward is pushed and opens.</summary>
        public static void Daily(string[] args)
        {
            PlayerState player = SEnvir.Player;
            player.DailyDay = args.Length > 0 ? int.Parse(args[0]) : player.DailyDay % 7 + 1;
            player.DailyClaimed = false;
            Push(player.GetDailyRewardInfo(true));
        }
    }
}
