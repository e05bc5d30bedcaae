// Stands in for the game server's horse record: the mounts tamed, the one ridden, its level, and the fame points runes cost.
using Library;
using Library.SystemModels;

namespace Server
{
    public partial class PlayerState
    {
        public const int HorseRuneSlot = 26, HorseFeedExperience = 2500, HorseRenameCost = 100;

        public HorseType Horse = HorseType.Brown, StableHorse = HorseType.Brown;
        public int HorseUnlockMask = HorseProgressionRules.Bit(HorseType.Brown) | HorseProgressionRules.Bit(HorseType.White);
        public string HorseName = string.Empty;
        public int HorseLevel = 1, HorseExperience;
        public long FamePoints = 5000;

        /// <summary>Runes with experience, hay, and the stance and emblem the character view draws.</summary>
        private void GiveStartingHorseItems()
        {
            foreach ((int item, long count, decimal experience) in new[] { (13, 1L, 5000m), (19, 1L, 800m), (20, 1L, 3000m), (14, 5L, 0m) })
            {
                ClientUserItem added = AddItem(item, count);
                if (added != null) added.Experience = experience;
            }
            foreach ((int item, EquipmentSlot slot) in new[] { (21, EquipmentSlot.Stone), (22, EquipmentSlot.Emblem) })
                Equipment[(int)slot] = new ClientUserItem(Globals.Find(Globals.ItemInfoList, item), 1);
        }

        /// <summary>The horse buff: the ridden horse's stats at its level plus the stats the runes in its slots carry.</summary>
        public ClientBuffInfo GetHorseBuff()
        {
            if (Horse == HorseType.None) return null;
            Stats stats = HorseProgressionRules.GetStats(StableHorse, HorseLevel);
            for (int i = HorseRuneSlot; i < HorseRuneSlot + 3; i++)
                foreach (KeyValuePair<Stat, int> pair in Equipment[i]?.AddedStats.Values ?? new Dictionary<Stat, int>())
                    stats[pair.Key] += pair.Value;
            return new ClientBuffInfo { Type = BuffType.Horse, Extra = HorseProgressionRules.PackBuffExtra(StableHorse, HorseLevel, HorseExperience), Stats = stats };
        }

        public List<ClientUserCurrency> GetHorseCurrencies()
        {
            return Globals.CurrencyInfoList.Binding.Where(x => x.Type == CurrencyType.GameGold || x.Type == CurrencyType.FamePoints)
                .Select(x => new ClientUserCurrency { CurrencyIndex = x.Index, Amount = x.Type == CurrencyType.GameGold ? GameGold : FamePoints }).ToList();
        }
    }
}
