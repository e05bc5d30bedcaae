/*
 * Plain data holders for what the client shows: owned items, magics and currencies, buffs,
 * activities, season rewards, calendar events, towers, guild data and grid links. Most are just
 * settable properties. Several turn a stored index into a definition row by calling Globals.Find
 * on the static lists in Globals. Those Info-style properties stay null until Globals.LoadData has
 * filled the lists and a row with that Index exists. ClientUserItem caches its resolved ItemInfo
 * and looks it up again only when InfoIndex changes; the other lookups search the list on every
 * read.
 */
using System.Drawing;
using Library.SystemModels;

namespace Library
{
    public class ClientUserItem
    {
        /// <summary>
        /// Holds the last ItemInfo that was resolved. It is set by the constructor or by the Info
        /// getter, and is trusted only while its Index matches InfoIndex.
        /// </summary>
        private ItemInfo _info;

        public int InfoIndex { get; set; }
        /// <summary>
        /// Returns the cache while its Index still equals InfoIndex; otherwise it searches again
        /// and stores the result. Example: the cache holds row 5 and InfoIndex is set to 7, so the
        /// next read finds row 7 and caches it. If no row has that index, the cache becomes null
        /// and every later read searches again.
        /// </summary>
        public ItemInfo Info => _info != null && _info.Index == InfoIndex ? _info : _info = Globals.Find(Globals.ItemInfoList, InfoIndex);
        public long Count { get; set; }
        /// <summary>
        /// Starts at 1, including for items built by the parameterless constructor.
        /// </summary>
        public int Level { get; set; } = 1;
        public decimal Experience { get; set; }
        public Color Colour { get; set; }
        /// <summary>
        /// Starts as an empty Stats rather than null, so callers can index it without a null check.
        /// </summary>
        public Stats AddedStats { get; set; } = new Stats();
        public int CraftingOriginIndex { get; set; }
        public int ProfessionCraftingOriginIndex { get; set; }
        public int ProfessionCraftingOriginDesign { get; set; }

        /// <summary>
        /// Leaves InfoIndex at 0 and the cache empty, so Info resolves lazily on first read.
        /// </summary>
        public ClientUserItem() { }

        /// <summary>
        /// Seeds the cache with the given row so the first Info read needs no search.
        /// </summary>
        public ClientUserItem(ItemInfo info, long count)
        {
            _info = info;
            // A null info gives index 0; Info then looks up row 0 and caches whatever it finds
            // there.
            InfoIndex = info?.Index ?? 0;
            Count = count;
        }
    }

    public class ClientUserMagic
    {
        public int InfoIndex { get; set; }
        /// <summary>
        /// Searched on every read with no caching; null when no MagicInfo has this InfoIndex.
        /// </summary>
        public MagicInfo Info => Globals.Find(Globals.MagicInfoList, InfoIndex);
        public int Level { get; set; }
        public long Experience { get; set; }
        public bool ItemRequired { get; set; }
    }

    public class ClientUserCurrency
    {
        public int CurrencyIndex { get; set; }
        /// <summary>
        /// Like the magic lookup, this searches CurrencyInfoList on each read and yields null for
        /// an unknown CurrencyIndex.
        /// </summary>
        public CurrencyInfo Info => Globals.Find(Globals.CurrencyInfoList, CurrencyIndex);
        public long Amount { get; set; }
    }

    public class ClientBuffInfo
    {
        public BuffType Type { get; set; }
        /// <summary>For a horse buff: horse type in bits 0-7, level in 8-15, experience in 16-31.</summary>
        public int Extra { get; set; }
        /// <summary>
        /// Starts empty so a buff with no bonuses still has a usable Stats object.
        /// </summary>
        public Stats Stats { get; set; } = new Stats();
    }

    public class ClientActivityInfo
    {
        public int Index { get; set; }
        public ActivityType ActivityType { get; set; }
        public string Description { get; set; }
        public string TargetText { get; set; }
        public string RewardText { get; set; }
        public long Progress { get; set; }
        /// <summary>
        /// Progress is counted against this amount; both are long.
        /// </summary>
        public long RequiredAmount { get; set; }
        public bool Completed { get; set; }
        public bool Claimed { get; set; }
    }

    public class ClientActivitySeasonRewardInfo
    {
        public int Index { get; set; }
        public int Level { get; set; }
        public int RequiredPoints { get; set; }
        public SeasonRewardTrack Track { get; set; }
        public string Description { get; set; }
        public string RewardText { get; set; }
        public bool PointsUnlocked { get; set; }
        public bool Unlocked { get; set; }
        public bool Claimed { get; set; }
        public bool PremiumRequired { get; set; }
        public bool PremiumActive { get; set; }
    }

    public class ClientActivityZoneInfo
    {
        public string MapName { get; set; }
        public int ExpRateBonus { get; set; }
        public int DropRateBonus { get; set; }
        public int GoldRateBonus { get; set; }
    }

    public class ClientEventCalendarInfo
    {
        /// <summary>DayOfWeek as a number (Sunday = 0).</summary>
        public int Day { get; set; }
        public TimeSpan StartTime { get; set; }
        /// <summary>
        /// Given in minutes and counted from StartTime, which is a time of day held as a TimeSpan.
        /// </summary>
        public int DurationMinutes { get; set; }
        public int SortOrder { get; set; }
        /// <summary>
        /// English and Polish texts are kept side by side; Globals.Localise can choose between such
        /// a pair, falling back to English when the Polish text is empty.
        /// </summary>
        public string NameEnglish { get; set; }
        public string NamePolish { get; set; }
        public string DetailsEnglish { get; set; }
        public string DetailsPolish { get; set; }
    }

    public class ClientCodexInfo
    {
        public string Name { get; set; }
        public int MonsterIndex { get; set; }
        public string MonsterName { get; set; }
        public long KillCount { get; set; }
        public long RequiredKills { get; set; }
        public bool Completed { get; set; }
        public string BonusText { get; set; }
    }

    public class ClientBossTrackerInfo
    {
        public BossTrackerCategory Category { get; set; }
        public string Name { get; set; }
        public string Maps { get; set; }
        public bool Alive { get; set; }
    }

    public class ClientMaterialExchangeInfo
    {
        public int PageIndex { get; set; }
        public int SortOrder { get; set; }
        public string Category { get; set; }
        public int ItemIndex { get; set; }
        /// <summary>
        /// Resolved from ItemIndex on each read; null when no item has that index.
        /// </summary>
        public ItemInfo ItemInfo => Globals.Find(Globals.ItemInfoList, ItemIndex);
        public long OwnedAmount { get; set; }
        public long RequiredAmount { get; set; }
        public string RewardText { get; set; }
    }

    public class ClientUniversalTeleportInfo
    {
        public int MapIndex { get; set; }
        public string Name { get; set; }
        public int MinimumLevel { get; set; }
        public int MinimumRebirth { get; set; }
        public int RecommendedLevel { get; set; }
        public int ProgressionRebirth { get; set; }
    }

    public class ClientTowerRaidInfo
    {
        public string Name { get; set; }
        public TowerType TowerType { get; set; }
        public bool IsOpen { get; set; }
        public string ScheduleText { get; set; }
        public bool HasSchedule { get; set; }
        /// <summary>
        /// Both times are plain DateTime values; HasSchedule tells whether NextOpenTime carries a
        /// schedule at all.
        /// </summary>
        public DateTime NextOpenTime { get; set; }
        public DateTime GateCloseTime { get; set; }
        public string GateMapName { get; set; }
        public int ActiveRuns { get; set; }
        public int ActivePlayers { get; set; }
        public int MinimumLevel { get; set; }
        public int MinimumRebirth { get; set; }
        public int MinPlayers { get; set; }
        public int MaxPlayers { get; set; }
        public int WeeklyEntryLimit { get; set; }
    }

    public class ClientTowerRewardInfo
    {
        public int ItemIndex { get; set; }
        /// <summary>
        /// Resolved from ItemIndex on each read, so a reward pointing at a missing item shows a
        /// null ItemInfo.
        /// </summary>
        public ItemInfo ItemInfo => Globals.Find(Globals.ItemInfoList, ItemIndex);
        public long Amount { get; set; }
        public int Chance { get; set; }
        public TowerRewardTarget Target { get; set; }
    }

    public class ClientPlayerInfo
    {
        public string Name { get; set; }
    }

    public class ClientGuildInfo
    {
        public int UserIndex { get; set; }
        public int GuildLevel { get; set; }
        public long GuildFunds { get; set; }
        /// <summary>
        /// Both lists start empty, so code can enumerate them before any data arrives.
        /// </summary>
        public List<ClientGuildMemberInfo> Members { get; set; } = new List<ClientGuildMemberInfo>();
        public List<ClientGuildShopUpgradeInfo> ShopUpgrades { get; set; } = new List<ClientGuildShopUpgradeInfo>();
    }

    public class ClientGuildMemberInfo
    {
        public int Index { get; set; }
        public long TotalContribution { get; set; }
    }

    public class ClientGuildShopUpgradeInfo
    {
        public int BoostIndex { get; set; }
        public int Level { get; set; }
    }

    public class ClientItemGemInfo
    {
        public int ItemInfoIndex { get; set; }
        public string ItemName { get; set; }
        public int Icon { get; set; }
    }

    /// <summary>
    /// Points at one slot of a grid chosen by GridType, with the count that the link covers.
    /// </summary>
    public class CellLinkInfo
    {
        public GridType GridType { get; set; }
        public int Slot { get; set; }
        public long Count { get; set; }
    }
}
