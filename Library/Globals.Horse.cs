namespace Library
{
    public static partial class Globals
    {
        /// <summary>Fame points to raise a horse rune to +nextPlus (1..10): 100 per plus squared; nothing outside that range.</summary>
        public static long GetHorseRuneUpgradeFamePointCost(int nextPlus) => nextPlus < 1 || nextPlus > 10 ? 0 : 100L * nextPlus * nextPlus;
    }
}
