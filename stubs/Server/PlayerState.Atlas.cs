// Stands in for the game server's codex and boss records: the player's codex kill counts and which tracked monsters are dead.
using Library;
using Library.SystemModels;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerState
    {
        public List<ClientCodexInfo> Codex = new List<ClientCodexInfo>
        {
            new ClientCodexInfo { Name = "Coop Cleaner", MonsterIndex = 1, RequiredKills = 50, KillCount = 64, BonusText = "MaxHP +10" },
            new ClientCodexInfo { Name = "Yeti Slayer", MonsterIndex = 2, RequiredKills = 100, KillCount = 37, BonusText = "DC +1" },
            new ClientCodexInfo { Name = "Bone Breaker", MonsterIndex = 3, RequiredKills = 30, KillCount = 30, BonusText = "AC +1" },
            new ClientCodexInfo { Name = "Mage Bane", MonsterIndex = 4, RequiredKills = 40, KillCount = 12, BonusText = "MR +1" },
            new ClientCodexInfo { Name = "Temple Raider", MonsterIndex = 5, RequiredKills = 5, KillCount = 1, BonusText = "DropRate +5%" },
            new ClientCodexInfo { Name = "Dragonslayer", MonsterIndex = 6, RequiredKills = 1, BonusText = "ExperienceRate +10%" },
            new ClientCodexInfo { Name = "Oma Hunter", MonsterIndex = 21, RequiredKills = 80, KillCount = 80, BonusText = "Accuracy +1" },
            new ClientCodexInfo { Name = "Web Cutter", MonsterIndex = 23, RequiredKills = 10, KillCount = 4, BonusText = "PhantomResistance +1" },
            new ClientCodexInfo { Name = "Pig Chaser", MonsterIndex = 24, RequiredKills = 20, KillCount = 9, BonusText = "GoldRate +5%" },
        };
        public HashSet<int> DeadBosses = new HashSet<int> { 5, 22, 26 };

        public S.CodexList GetCodexList()
        {
            foreach (ClientCodexInfo entry in Codex)
            {
                entry.MonsterName = Globals.Find(Globals.MonsterInfoList, entry.MonsterIndex)?.MonsterName;
                entry.Completed = entry.KillCount >= entry.RequiredKills;
            }
            List<ClientCodexInfo> done = Codex.Where(x => x.Completed).ToList();
            return new S.CodexList { Entries = Codex, CompletedCount = done.Count, TotalCount = Codex.Count, TotalBonusText = string.Join(", ", done.Select(x => x.BonusText)) };
        }

        public static BossTrackerCategory? GetBossCategory(MonsterInfo monster)
        {
            if (monster.WorldBoss) return BossTrackerCategory.WorldBosses;
            if (monster.IsBoss) return BossTrackerCategory.Bosses;
            if (monster.IsSub) return BossTrackerCategory.Subbosses;
            if (monster.SpecMob) return BossTrackerCategory.SpecialMobs;
            return null;
        }

        public S.BossTrackerList GetBossTrackerList()
        {
            return new S.BossTrackerList
            {
                Entries = Globals.MonsterInfoList.Binding.Where(x => GetBossCategory(x) != null).Select(x => new ClientBossTrackerInfo
                {
                    Category = GetBossCategory(x).Value,
                    Name = x.MonsterName,
                    Maps = string.Join(", ", Globals.RespawnInfoList.Binding.Where(r => r.Monster == x && r.Region?.Map != null).Select(r => r.Region.Map.Description).Distinct()),
                    Alive = !DeadBosses.Contains(x.Index),
                }).ToList(),
            };
        }

        /// <summary>The player killed a monster: its codex entries count it, and a tracked monster is dead until it respawns.</summary>
        public void Kill(MonsterInfo monster, int count)
        {
            foreach (ClientCodexInfo entry in Codex.Where(x => x.MonsterIndex == monster.Index))
                entry.KillCount += count;
            if (GetBossCategory(monster) != null) DeadBosses.Add(monster.Index);
        }
    }
}
