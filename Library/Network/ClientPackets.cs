/*
 * Requests the client sends to the server, each decoded by Packet.Read and dispatched to the
 * server connection's Process method for its type. A class's public fields, in declaration order,
 * are its whole wire layout after the two-byte type id, so both ends must be built from the same
 * definitions. Ids come from the ordinal order of full type names across the assembly, so adding,
 * renaming or moving a packet class shifts the ids of every packet sorted after it.
 */
using Library;

namespace Library.Network.ClientPackets
{
    /// <summary>Asks to enter the game with the named character.</summary>
    public sealed class StartGame : Packet
    {
        /// <summary>
        /// A null name is sent as a single false flag and arrives as null, not as an empty string.
        /// </summary>
        public string CharacterName;
    }

    public sealed class ActivityRequest : Packet
    {
        public bool Open;
    }

    public sealed class ActivityClaim : Packet
    {
        public int Index;
    }

    public sealed class ActivitySeasonRewardClaim : Packet
    {
        public int Index;
    }

    /// <summary>
    /// Field-less requests such as this one travel as the type id alone.
    /// </summary>
    public sealed class ActivitySeasonCatchUpClaim : Packet { }

    public sealed class EventCalendarRequest : Packet { }

    public sealed class PvpEventJoin : Packet { }

    public sealed class PvpEventLeave : Packet { }

    public sealed class PvpEventSubscribe : Packet
    {
        public bool Subscribe;
    }

    public sealed class ClaimDailyReward : Packet { }

    public sealed class HuntAnalyzerState : Packet
    {
        public bool Enabled;
    }

    public sealed class CodexRequest : Packet { }

    public sealed class BossTrackerRequest : Packet { }

    public sealed class HorseSelect : Packet
    {
        /// <summary>
        /// Enums go over the wire as their underlying integer type.
        /// </summary>
        public HorseType Horse;
    }

    public sealed class HorseRename : Packet
    {
        public string Name;
        public CurrencyType CurrencyType;
    }

    public sealed class ItemUse : Packet
    {
        /// <summary>
        /// CellLinkInfo is written by Packet.WriteValue member by member, after a not-null flag
        /// when it is a reference type.
        /// </summary>
        public CellLinkInfo Link;
    }

    public sealed class NPCHorseRuneUpgrade : Packet
    {
        public CellLinkInfo Rune;
        public HorseRuneUpgradeStat Stat;
    }

    public sealed class NPCCrafting : Packet
    {
        public CellLinkInfo Recipe;
        public CellLinkInfo Extra;
    }

    public sealed class NPCRecycle : Packet
    {
        public CellLinkInfo Item;
        public bool CleanNegativeResistance;
    }

    public sealed class MaterialExchangeRequest : Packet { }

    public sealed class MaterialExchangeExecute : Packet
    {
        public int PageIndex;
    }

    public sealed class NPCAppearanceRent : Packet
    {
        public int ItemIndex;
        public int Days;
        public bool PremiumStore;
    }

    public sealed class NPCAppearanceRemove : Packet
    {
        public bool Weapon;
        public bool PremiumStore;
    }

    public sealed class NPCSkillLevelUp : Packet
    {
        public MagicType Magic;
    }

    public sealed class RequestItemGems : Packet
    {
        public GridType GridType;
        public int Slot;
    }

    /// <summary>
    /// A null Indices list is sent as a false flag and read back as null, so the extract-all case
    /// survives the wire, while an empty list arrives empty.
    /// </summary>
    public sealed class ExtractItemGems : Packet
    {
        public GridType GridType;
        public int Slot;
        /// <summary>Positions of the gems to extract; null extracts all.</summary>
        public List<int> Indices;
        public CurrencyType Currency;
        public GridType ToolGridType;
        public int ToolSlot;
    }

    public sealed class AntiBotResponse : Packet
    {
        public int ChallengeId;
        public string Text;
    }

    public sealed class LevelMilestoneSelect : Packet
    {
        public int Level;
        public int Choice;
    }

    public sealed class GuildShopBuy : Packet
    {
        public int Slot;
    }

    public sealed class MasterSwitch : Packet
    {
        public bool Allow;
    }

    public sealed class MasterRequest : Packet
    {
        public string Name;
    }

    public sealed class MasterRemove : Packet { }

    public sealed class StudentRemove : Packet { }

    public sealed class UniversalTeleportSelect : Packet
    {
        public int MapIndex;
    }

    /// <summary>Moves the item of one cell to another (both grids the player's own).</summary>
    public sealed class ItemMove : Packet
    {
        /// <summary>
        /// Shares its short name with ServerPackets.ItemMove, but ids are keyed by full name, so
        /// the two stay distinct.
        /// </summary>
        public GridType FromGrid;
        public int FromSlot;
        public GridType ToGrid;
        public int ToSlot;
    }

    /// <summary>The player clicked an NPC on the map.</summary>
    public sealed class NPCCall : Packet
    {
        public uint ObjectID;
    }

    public sealed class TowerRaidListRequest : Packet { }
}
