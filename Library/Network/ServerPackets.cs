using System.Drawing;

namespace Library.Network.ServerPackets
{
    /// <summary>The character's state on entering the game.</summary>
    public sealed class StartInformation : Packet
    {
        public string Name;
        public MirClass Class;
        public MirGender Gender;
        public int Level;
        public long Experience;
        public long Gold;
        public long GameGold;
        public int MapIndex;
        public Point Location;
        public Stats Stats;
        public ClientUserItem[] Inventory;
        public ClientUserItem[] Equipment;
        public List<ClientUserMagic> Magics;
    }

    /// <summary>Answers StartGame when there is no such character.</summary>
    public sealed class StartGameRefused : Packet
    {
        public string Reason;
    }
    public sealed class ActivityList : Packet
    {
        public List<ClientActivityInfo> Activities;
        public List<ClientActivitySeasonRewardInfo> SeasonRewards;
        public string SeasonName;
        public int ActivitySeasonPoints;
        public DateTime SeasonStartDate;
        public DateTime SeasonEndDate;
        public DateTime SeasonClaimEndDate;
        public bool SeasonActive;
        public bool SeasonClaimable;
        public bool SeasonUpcoming;
        public bool SeasonPremium;
        public int SeasonLevel;
        public int SeasonMaxLevel;
        public int SeasonMaxPoints;
        public int SeasonNextLevelPoints;
        public int SeasonCatchUpAvailable;
        public ClientActivityZoneInfo RotatingZone;
        public string DailyResetText;
        public string WeeklyResetText;
        public string Message;
    }

    /// <summary>Values of PvpEventInfo.State.</summary>
    public static class PvpEventState
    {
        public const byte None = 0, RegistrationOpen = 1, Running = 2;
    }

    /// <summary>Values of PvpEventInfo.Mode and the slot modes.</summary>
    public static class PvpRewardMode
    {
        public const byte Tournament1v1 = 0, FFA = 1;
    }

    public sealed class PvpEventInfo : Packet
    {
        public byte State;
        public byte Mode;
        public TimeSpan RegistrationRemaining;
        public TimeSpan EventRemaining;
        public TimeSpan MatchRemaining;
        public int Registered;
        public int Alive;
        public bool IsRegistered;
        public int YourKills;
        public int YourDeaths;
        public int Slot1Day;
        public TimeSpan Slot1Time;
        public byte Slot1Mode;
        public int Slot2Day;
        public TimeSpan Slot2Time;
        public byte Slot2Mode;
        public List<string> RewardLines;
        public string CurrentMatchA;
        public string CurrentMatchB;
        public List<string> BracketLines;
        public List<string> LeaderboardLines;
    }

    public sealed class DailyRewardInfo : Packet
    {
        public int DayIndex;
        public bool Claimed;
        public DateTime LastClaimDate;
        public int ProgressionTier;
        public int Rebirth;
        public int OutsideSafeSeconds;
        public int RequiredOutsideSafeSeconds;
        public bool ActiveHuntEnabled;
        public int ActiveHuntSeconds;
        public int ActiveHuntRewardMask;
        public int ActiveHuntMilestone1Seconds, ActiveHuntMilestone1ExpPercent, ActiveHuntMilestone1BuffMinutes;
        public int ActiveHuntMilestone2Seconds, ActiveHuntMilestone2ExpPercent, ActiveHuntMilestone2BuffMinutes;
        public int ActiveHuntMilestone3Seconds, ActiveHuntMilestone3ExpPercent, ActiveHuntMilestone3BuffMinutes;
        public bool OpenDialog;
    }

    public sealed class DailyRewardClaimed : Packet
    {
        public int DayIndex;
        public ClientUserItem[] Inventory;
    }

    public sealed class TowerHudUpdate : Packet
    {
        public bool Active;
        public string TowerName;
        public int Floor;
        public bool FinalFloor;
        public bool Completed;
        public bool WaitingNextFloor;
        public int FloorSecondsRemaining;
        public int RunSecondsElapsed;
        public int RunSecondsRemaining;
        public int MonstersRemaining;
        public int MonstersTotal;
        public long Experience;
        public List<ClientTowerRewardInfo> Rewards;
    }

    public sealed class LevelMilestoneOffer : Packet
    {
        public int Level;
        public string Title;
        public string Message;
        public string Option0, Option1, Option2;
    }

    public sealed class ItemGemList : Packet { public List<ClientItemGemInfo> Gems; }

    /// <summary>Answers ItemMove; on success the client swaps the two cells' items.</summary>
    public sealed class ItemMove : Packet
    {
        public GridType FromGrid;
        public int FromSlot;
        public GridType ToGrid;
        public int ToSlot;
        public bool Success;
    }

    /// <summary>The NPC's page the player is shown after an NPCCall.</summary>
    public sealed class NPCResponse : Packet
    {
        public uint ObjectID;
        public int PageIndex;
    }

    public sealed class GuildInfo : Packet
    {
        public ClientGuildInfo Guild;
    }

    /// <summary>Answers GuildShopBuy; a bought item lands in InventorySlot.</summary>
    public sealed class GuildShopBuy : Packet
    {
        public int Slot;
        public bool Success;
        public string Message;
        public int InventorySlot;
        public ClientUserItem Item;
    }

    /// <summary>The player's master/student state; Message says what happened, e.g. why a request was refused.</summary>
    public sealed class MasterInfo : Packet
    {
        public ClientPlayerInfo Master;
        public ClientPlayerInfo Student;
        public TimeSpan MasterDuration;
        public TimeSpan StudentDuration;
        public decimal Experience;
        public int StudentCount;
        public bool AllowMaster;
        public string Message;
    }

    /// <summary>Answers the use of a teleport scroll with the routes it offers.</summary>
    public sealed class UniversalTeleportList : Packet
    {
        public List<ClientUniversalTeleportInfo> Routes;
    }

    /// <summary>Answers UniversalTeleportSelect: on success the player is on MapIndex and the scroll's slot holds Scroll.</summary>
    public sealed class UniversalTeleport : Packet
    {
        public bool Success;
        public string Message;
        public int MapIndex;
        public Point Location;
        public int ScrollSlot;
        public ClientUserItem Scroll;
    }

    public sealed class Announcement : Packet
    {
        public string Text;
    }

    /// <summary>Objects in the player's view: an NPC, a monster, an item on the ground.</summary>
    public sealed class ObjectNPC : Packet
    {
        public uint ObjectID;
        public int NPCIndex;
        public Point Location;
    }

    public sealed class ObjectMonster : Packet
    {
        public uint ObjectID;
        public int MonsterIndex;
        public Point Location;
        public MirDirection Direction;
    }

    public sealed class ObjectItem : Packet
    {
        public uint ObjectID;
        public ClientUserItem Item;
        public Point Location;
    }

    /// <summary>The player's rented appearances (item 0 = none) and the Game Gold left; sent on entering the game and after each rent or removal.</summary>
    public sealed class AppearanceRentalState : Packet
    {
        public bool ArmourActive;
        public int ArmourItemIndex;
        public int ArmourShape;
        public TimeSpan ArmourRemaining;
        public bool WeaponActive;
        public int WeaponItemIndex;
        public int WeaponShape;
        public TimeSpan WeaponRemaining;
        public long GameGold;
    }

    /// <summary>Answers NPCSkillLevelUp: the magic as it now is, and the inventory after the stones were taken.</summary>
    public sealed class NPCSkillLevelUp : Packet
    {
        public ClientUserMagic Magic;
        public ClientUserItem[] Inventory;
    }

    public sealed class DisciplineInfo : Packet
    {
        public int Level;
    }

    /// <summary>Answers ExtractItemGems (an ItemGemList of the item follows): the gold and inventory afterwards.</summary>
    public sealed class ItemGemsExtracted : Packet
    {
        public bool Success;
        public long Gold;
        public ClientUserItem[] Inventory;
    }

    /// <summary>An anti-bot check: a captcha picture (4 bytes a pixel, rows packed) of a code to type within Seconds.</summary>
    public sealed class AntiBotChallenge : Packet
    {
        public int ChallengeId;
        public byte[] Pixels;
        public int Width, Height, Seconds;
    }

    public sealed class AntiBotResult : Packet
    {
        public bool Success;
        public string Message;
    }

    /// <summary>The player is jailed for Seconds; 0 means released.</summary>
    public sealed class JailTime : Packet
    {
        public int Seconds;
    }

    /// <summary>Answers LevelMilestoneSelect.</summary>
    public sealed class LevelMilestoneSelected : Packet
    {
        public string Message;
    }

    public sealed class MilestoneAchieved : Packet
    {
        public int MilestoneIndex;
    }

    /// <summary>Answers TowerRaidListRequest; ServerTime is what the rows count down from.</summary>
    public sealed class TowerRaidList : Packet
    {
        public List<ClientTowerRaidInfo> Raids;
        public DateTime ServerTime;
    }

    /// <summary>Answers CodexRequest: the player's codex entries and totals.</summary>
    public sealed class CodexList : Packet
    {
        public List<ClientCodexInfo> Entries;
        public int CompletedCount;
        public int TotalCount;
        public string TotalBonusText;
    }

    /// <summary>Answers BossTrackerRequest: every tracked monster, alive or dead, with its maps.</summary>
    public sealed class BossTrackerList : Packet
    {
        public List<ClientBossTrackerInfo> Entries;
    }

    /// <summary>The player's horse, stable and the currencies horse services cost; sent on entering and after each horse action.</summary>
    public sealed class HorseInfo : Packet
    {
        public HorseType Horse;
        public HorseType StableHorse;
        public int HorseUnlockMask;
        public string HorseName;
        public ClientBuffInfo Buff;
        public List<ClientUserCurrency> Currencies;
    }

    /// <summary>A cell's item after a horse action (feed, rune upgrade, items given); the client unlocks its cells.</summary>
    public sealed class HorseItemChanged : Packet
    {
        public GridType Grid;
        public int Slot;
        public ClientUserItem Item;
        public bool Success;
    }

    /// <summary>Answers NPCCrafting, NPCRecycle and MaterialExchangeExecute: the bag and currencies after the change, or why it was refused.</summary>
    public sealed class CraftingResult : Packet
    {
        public bool Success;
        public string Message;
        public ClientUserItem[] Inventory;
        public List<ClientUserCurrency> Currencies;
    }

    /// <summary>Answers MaterialExchangeRequest (and follows each exchange): the NPC's exchanges with what the player owns.</summary>
    public sealed class MaterialExchangeList : Packet
    {
        public List<ClientMaterialExchangeInfo> Entries;
    }

    /// <summary>Answers EventCalendarRequest: this week's entries and the server's time.</summary>
    public sealed class EventCalendarList : Packet
    {
        public List<ClientEventCalendarInfo> Entries;
        public DateTime ServerTime;
    }

    /// <summary>What the player gained, sent while the hunt analyzer is on.</summary>
    public sealed class HuntAnalyzerGain : Packet
    {
        public long Experience, Gold, FamePoints, Integral;
    }

    public sealed class HuntAnalyzerKill : Packet
    {
        public int MonsterIndex;
        public string MonsterName;
        public int MonsterLevel;
        public string MapName, MapFileName;
        public bool IsBoss, IsSub;
        public int TimeToKill;
    }

    public sealed class HuntAnalyzerLoot : Packet
    {
        public int ItemIndex;
        public string ItemName;
        public long Count, VendorGold;
    }
}
