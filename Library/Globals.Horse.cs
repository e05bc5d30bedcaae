namespace Library
{
    public static partial class Globals
    {
        /// <summary>Fame points to raise a horse rune to +nextPlus (1..10): 100 per plus squared; nothing outside that range.</summary>
        public static long GetHorseRuneUpgradeFamePointCost(int nextPlus) => nextPlus < 1 || nextPlus > 10 ? 0 : 100L * nextPlus * nextPlus;

        /// <summary>Gold to reset a horse rune at +plus to +0: a quarter of 250,000 / 750,000 / 2,000,000 / 5,000,000 per plus over +1..3, +4..6, +7..9, +10
        /// (at most +10 counted), at least 250,000; nothing at +0.</summary>
        public static long GetHorseRuneResetGoldCost(int plus) => plus <= 0 ? 0L
            : Math.Max(250000L, (long)Math.Ceiling(Enumerable.Range(1, Math.Min(10, plus)).Sum(x => x <= 3 ? 250000L : x <= 6 ? 750000L : x <= 9 ? 2000000L : 5000000L) * 0.25M));

        /// <summary>Gem Essence to reset a horse rune at +plus: one per three pluses begun; none at +0.</summary>
        public static int GetHorseRuneResetCatalystCount(int plus) => plus <= 0 ? 0 : Math.Max(1, (plus + 2) / 3);
    }
}
