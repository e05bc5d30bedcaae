// Stands in for the game server's stables, horse feeding and renaming, and the rune keeper's upgrades.
using Library;
using Library.SystemModels;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerConnection
    {
        private static readonly decimal[] RuneRequiredExperience = { 1000, 2500, 4500, 7000, 10000, 14000, 19000, 25000, 32000, 40000 };
        private static readonly HorseRuneUpgradeStat[][] RuneStats =
        {
            new[] { HorseRuneUpgradeStat.DC, HorseRuneUpgradeStat.MC, HorseRuneUpgradeStat.SC, HorseRuneUpgradeStat.CriticalRate, HorseRuneUpgradeStat.CriticalDamage, HorseRuneUpgradeStat.DCRate, HorseRuneUpgradeStat.SCRate, HorseRuneUpgradeStat.MCRate, HorseRuneUpgradeStat.AttackSpeed, HorseRuneUpgradeStat.MagicSpeed },
            new[] { HorseRuneUpgradeStat.HP, HorseRuneUpgradeStat.HPRate, HorseRuneUpgradeStat.PhysicalDefenseRate, HorseRuneUpgradeStat.MagicDefenseRate, HorseRuneUpgradeStat.AC, HorseRuneUpgradeStat.MR, HorseRuneUpgradeStat.Block, HorseRuneUpgradeStat.Evasion },
            new[] { HorseRuneUpgradeStat.MonsterExpRate, HorseRuneUpgradeStat.MonsterDropRate, HorseRuneUpgradeStat.MonsterGoldRate, HorseRuneUpgradeStat.ExperienceRate, HorseRuneUpgradeStat.DropRate, HorseRuneUpgradeStat.GoldRate, HorseRuneUpgradeStat.IntegralRate, HorseRuneUpgradeStat.FamePointRate },
        };

        partial void EnterGameHorse()
        {
            SendHorseInfo();
        }

        public void SendHorseInfo()
        {
            Enqueue(new S.HorseInfo { Horse = Player.Horse, StableHorse = Player.StableHorse, HorseUnlockMask = Player.HorseUnlockMask, HorseName = Player.HorseName, Buff = Player.GetHorseBuff(), Currencies = Player.GetHorseCurrencies() });
        }

        public void Process(C.HorseSelect p)
        {
            if (HorseProgressionRules.IsUnlocked(Player.HorseUnlockMask, p.Horse)) Player.Horse = Player.StableHorse = p.Horse;
            else SEnvir.Log($"Refused: {p.Horse} is not tamed.");
            SendHorseInfo();
        }

        public void Process(C.HorseRename p)
        {
            if (Player.Horse == HorseType.None || p.Name == null || !Globals.CharacterReg.IsMatch(p.Name) || p.CurrencyType != CurrencyType.GameGold || Player.GameGold < PlayerState.HorseRenameCost)
                SEnvir.Log($"Refused: rename to '{p.Name}' (horse {Player.Horse}, {Player.GameGold} game gold).");
            else
            {
                Player.GameGold -= PlayerState.HorseRenameCost;
                Player.HorseName = p.Name;
            }
            SendHorseInfo();
        }

        public void Process(C.ItemUse p)
        {
            if (UseTeleportScroll(p)) return;
            ClientUserItem[] grid = Player.GetGrid(p.Link?.GridType ?? GridType.None);
            ClientUserItem item = grid != null && p.Link.Slot >= 0 && p.Link.Slot < grid.Length ? grid[p.Link.Slot] : null;
            bool success = item?.Info?.ItemType == ItemType.HorseFeed && Player.Horse != HorseType.None;
            if (success)
            {
                if (--item.Count <= 0) grid[p.Link.Slot] = item = null;
                HorseProgressionRules.AddExperience(ref Player.HorseLevel, ref Player.HorseExperience, PlayerState.HorseFeedExperience);
            }
            Enqueue(new S.HorseItemChanged { Grid = p.Link?.GridType ?? GridType.None, Slot = p.Link?.Slot ?? -1, Item = item, Success = success });
            if (success) SendHorseInfo();
        }

        public void Process(C.NPCHorseRuneUpgrade p)
        {
            ClientUserItem[] grid = Player.GetGrid(p.Rune?.GridType ?? GridType.None);
            ClientUserItem rune = grid != null && p.Rune.Slot >= 0 && p.Rune.Slot < grid.Length ? grid[p.Rune.Slot] : null;
            int plus = (rune?.Level ?? 1) - 1, shape = rune?.Info?.Shape ?? 0;
            long cost = Globals.GetHorseRuneUpgradeFamePointCost(plus + 1);
            bool success = rune?.Info?.ItemType == ItemType.HorseRune && plus >= 0 && plus < 10 && shape >= 1 && shape <= 3 && RuneStats[shape - 1].Contains(p.Stat)
                && rune.Experience >= RuneRequiredExperience[plus] && Player.FamePoints >= cost;
            if (success)
            {
                Player.FamePoints -= cost;
                rune.Level++;
                rune.AddedStats[RuneStat(p.Stat)] += RuneStatAmount(p.Stat, plus + 1);
            }
            else SEnvir.Log($"Refused: rune upgrade of slot {p.Rune?.Slot} with {p.Stat}.");
            Enqueue(new S.HorseItemChanged { Grid = p.Rune?.GridType ?? GridType.None, Slot = p.Rune?.Slot ?? -1, Item = rune, Success = success });
            SendHorseInfo();
        }

        private static Stat RuneStat(HorseRuneUpgradeStat stat)
        {
            switch (stat)
            {
                case HorseRuneUpgradeStat.HP: return Stat.MaxHP;
                case HorseRuneUpgradeStat.AC: return Stat.MaxAC;
                case HorseRuneUpgradeStat.MR: return Stat.MaxMAC;
                case HorseRuneUpgradeStat.DC: return Stat.MaxDC;
                case HorseRuneUpgradeStat.MC: return Stat.MaxMC;
                case HorseRuneUpgradeStat.SC: return Stat.MaxSC;
                case HorseRuneUpgradeStat.CriticalRate: return Stat.CriticalChance;
                default: return (Stat)Enum.Parse(typeof(Stat), stat.ToString());
            }
        }

        /// <summary>The bonus a rune gains at +plus: flat 10/20/30 (HP 150/250/400) or 1/2/3% over +1..3, +4..6, +7..10; a few stats always 1.</summary>
        private static int RuneStatAmount(HorseRuneUpgradeStat stat, int plus)
        {
            int band = plus >= 7 ? 2 : plus >= 4 ? 1 : 0;
            switch (stat)
            {
                case HorseRuneUpgradeStat.DC: case HorseRuneUpgradeStat.MC: case HorseRuneUpgradeStat.SC: case HorseRuneUpgradeStat.AC: case HorseRuneUpgradeStat.MR:
                    return 10 * (band + 1);
                case HorseRuneUpgradeStat.HP: return new[] { 150, 250, 400 }[band];
                case HorseRuneUpgradeStat.CriticalRate: case HorseRuneUpgradeStat.AttackSpeed: case HorseRuneUpgradeStat.MagicSpeed: return 1;
                default: return band + 1;
            }
        }
    }
}
