namespace Library
{
    /// <summary>A mount of the stable: the rebirth and level needed to tame it, and its stats at horse level 1.</summary>
    public sealed class HorseProgressionGate
    {
        public HorseType Horse { get; }
        public int MinimumRebirth { get; }
        public int MinimumLevel { get; }
        public Stats BaseStats { get; }

        public HorseProgressionGate(HorseType horse, int minimumRebirth, int minimumLevel, Stats baseStats)
        {
            Horse = horse;
            MinimumRebirth = minimumRebirth;
            MinimumLevel = minimumLevel;
            BaseStats = baseStats;
        }
    }

    /// <summary>
    /// The mounts in taming order. A tamed mount stays unlocked: bit (HorseType - 1) of the unlock mask.
    /// A horse's stats grow 15% of its base per level above 1; its experience fills 0..10000 per level.
    /// </summary>
    public static class HorseProgressionRules
    {
        public const int MaxExperience = 10000, MaxLevel = 255;
        public const decimal BonusPerLevel = 0.15m;

        public static readonly IReadOnlyList<HorseProgressionGate> Gates = new[]
        {
            new HorseProgressionGate(HorseType.Brown, 0, 1, Make(200, 2, 2, 0)),
            new HorseProgressionGate(HorseType.White, 0, 40, Make(350, 4, 3, 0)),
            new HorseProgressionGate(HorseType.Red, 1, 50, Make(500, 6, 5, 1)),
            new HorseProgressionGate(HorseType.Black, 2, 60, Make(700, 8, 6, 2)),
            new HorseProgressionGate(HorseType.WhiteUnicorn, 3, 70, Make(1000, 11, 8, 3)),
            new HorseProgressionGate(HorseType.RedUnicorn, 4, 80, Make(1400, 15, 10, 4)),
        };

        private static Stats Make(int hp, int dc, int ac, int speed)
        {
            Stats stats = new Stats();
            stats[Stat.MaxHP] = hp;
            stats[Stat.MaxDC] = dc;
            stats[Stat.MaxAC] = ac;
            stats[Stat.AttackSpeed] = speed;
            return stats;
        }

        public static int Bit(HorseType horse) => horse == HorseType.None ? 0 : 1 << ((int)horse - 1);

        public static bool IsUnlocked(int mask, HorseType horse) => (mask & Bit(horse)) != 0;

        public static HorseProgressionGate GetGate(HorseType horse) => Gates.FirstOrDefault(x => x.Horse == horse) ?? new HorseProgressionGate(horse, 0, 0, new Stats());

        public static bool CanTame(HorseType horse, int rebirth, int level)
        {
            HorseProgressionGate gate = GetGate(horse);
            return horse != HorseType.None && (rebirth > gate.MinimumRebirth || rebirth == gate.MinimumRebirth && level >= gate.MinimumLevel);
        }

        public static Stats GetBaseStats(HorseType horse)
        {
            Stats stats = new Stats();
            foreach (KeyValuePair<Stat, int> pair in GetGate(horse).BaseStats.Values) stats[pair.Key] = pair.Value;
            return stats;
        }

        /// <summary>The base stats raised by 15% per level above 1 (rounded down).</summary>
        public static Stats GetStats(HorseType horse, int level)
        {
            Stats stats = GetBaseStats(horse);
            decimal scale = 1 + Math.Max(0, level - 1) * BonusPerLevel;
            foreach (Stat stat in stats.Values.Keys.ToArray()) stats[stat] = (int)(stats[stat] * scale);
            return stats;
        }

        /// <summary>The horse buff's Extra: horse type in bits 0-7, level in 8-15, experience in 16-31.</summary>
        public static int PackBuffExtra(HorseType horse, int level, int experience) => (byte)horse | (Math.Min(level, MaxLevel) & 0xFF) << 8 | Math.Max(0, Math.Min(experience, MaxExperience)) << 16;

        /// <summary>Feeding adds experience; each full 10000 raises the level by one (experience stops at the top level).</summary>
        public static void AddExperience(ref int level, ref int experience, int amount)
        {
            experience += amount;
            while (experience >= MaxExperience && level < MaxLevel)
            {
                experience -= MaxExperience;
                level++;
            }
            if (level >= MaxLevel) experience = Math.Min(experience, MaxExperience);
        }
    }
}
