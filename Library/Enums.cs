/*
 * Enumerations shared across the library. Globals.LoadData turns data-file cells into these values
 * with Enum.Parse, so a cell must name an existing member, or give its number. Some members are
 * aliases or bit flags, and some are mapped to bit positions elsewhere, so their numeric values
 * matter as well as their names.
 */
namespace Library
{
    /// <summary>
    /// Priest is an alias with the same value as Taoist (2): parsing "Priest" yields Taoist, and
    /// the value 2 carries only one name when printed.
    /// </summary>
    public enum MirClass : byte { Warrior, Wizard, Taoist, Assassin, Priest = Taoist }

    public enum MirGender : byte { Male, Female }

    /// <summary>
    /// Each class is one bit, equal to 1 &lt;&lt; (int)MirClass for the four classes: Warrior 1,
    /// Wizard 2, Taoist 4, Assassin 8. WarWizTao is 7 and All is 15; Warrior and Taoist together is
    /// 5.
    /// </summary>
    [Flags]
    public enum RequiredClass : byte
    {
        None = 0,
        Warrior = 1,
        Wizard = 2,
        Taoist = 4,
        Assassin = 8,
        WarWizTao = Warrior | Wizard | Taoist,
        All = WarWizTao | Assassin
    }

    /// <summary>
    /// The bits follow MirGender in the same way: Male is 1, Female is 2, and both is 3.
    /// </summary>
    [Flags]
    public enum RequiredGender : byte { None = 0, Male = 1, Female = 2 }

    public enum RequiredType : byte { Level, MaxLevel, Rebirth }

    public enum ItemType : byte { Nothing, Consumable, Weapon, Armour, Helmet, Necklace, Bracelet, Ring, Shoes, Book, Ore, SkillStone, CraftingIngredient, HorseFeed, HorseRune, Stances, Gem, Costume }

    public enum ItemEffect : byte { None, Gold, Experience, Recipe, NPCRecipe, HideEquipRSlot1, UniversalTeleport }

    public enum Rarity : byte { Common, Superior, Refined, Elite, Epic, Legendary, Heroic, Mythical }

    /// <summary>
    /// Globals.EquipmentSize counts these members, currently 18, and changes when one is added or
    /// removed.
    /// </summary>
    public enum EquipmentSlot { Weapon, Armour, Helmet, Torch, Necklace, BraceletL, BraceletR, RingL, RingR, Shoes, Poison, Amulet, Flower, HorseArmour, Emblem, Shield, Costume, Stone }

    public enum GridType : byte { None, Inventory, Equipment, Belt, Storage, NPCCrafting, NPCExtraItem, CraftItem, HorseEquipment, UpgradeInventory }

    public enum Element : byte { None, Fire, Ice, Lightning, Wind, Holy, Dark, Phantom }

    /// <summary>
    /// These names are the keys of a Stats cell in the data file, written as Name=value pairs.
    /// </summary>
    public enum Stat
    {
        Level, Rebirth,
        MaxHP, MaxMP, MinAC, MaxAC, MinMAC, MaxMAC, MinDC, MaxDC, MinMC, MaxMC, MinSC, MaxSC,
        Accuracy, Agility, Luck, AttackSpeed,
        HealthRecovery, ManaRecovery, PoisonRecovery, MagicResist, PoisonResist, CriticalChance, CriticalDamage,
        Holy, Freezing,
        FireAttack, IceAttack, LightningAttack, WindAttack, HolyAttack, DarkAttack, PhantomAttack,
        FireResistance, IceResistance, LightningResistance, WindResistance, HolyResistance, DarkResistance, PhantomResistance, PhysicalResistance,
        ExperienceRate, DropRate, GoldRate, Drops,
        DCRate, MCRate, SCRate, HPRate, PhysicalDefenseRate, MagicDefenseRate, Block, Evasion, MagicSpeed, MonsterExpRate, MonsterDropRate, MonsterGoldRate, IntegralRate, FamePointRate
    }

    public enum MagicSchool : byte { None, Passive, Active, Toggle, Fire, Ice, Storm, Wind, Holy, Curse, Summon, Blade, Survival, Assassination, Shadow, Horse }

    public enum MagicType { None, Swordsmanship, Slaying, FireBall, Thundering, Healing, SoulFireBall, WillowDance, PoisonousCloud }

    public enum CurrencyType : byte { Gold, GameGold, FamePoints, Other }

    /// <summary>
    /// For Horse, the buff's Extra holds the packed horse type, level and experience.
    /// </summary>
    public enum BuffType { None, Horse }

    /// <summary>
    /// HorseProgressionRules uses value minus 1 as the unlock-mask bit: Brown is bit 0 and
    /// RedUnicorn is bit 5, while None has no bit.
    /// </summary>
    public enum HorseType : byte { None, Brown, White, Red, Black, WhiteUnicorn, RedUnicorn }

    public enum HorseRuneUpgradeStat : byte
    {
        None, HP, AC, MR, DC, MC, SC, AttackSpeed, MagicSpeed, CriticalRate, CriticalDamage, Block, Evasion,
        HPRate, PhysicalDefenseRate, MagicDefenseRate, DCRate, MCRate, SCRate,
        ExperienceRate, DropRate, GoldRate, FamePointRate, IntegralRate, MonsterExpRate, MonsterDropRate, MonsterGoldRate
    }

    public enum NPCDialogType { None, Crafting, Recycle, MaterialExchange, AppearanceRental, SkillLevelUp, HorseRuneUpgrade, Stables, GemExtract }

    public enum NPCCategory { None, Shop, Crafting, Service, Teleport }

    public enum ActivityType { Daily, Weekly, Season, Event }

    public enum SeasonRewardTrack { Free, Premium }

    public enum BossTrackerCategory { Bosses, WorldBosses, Subbosses, SpecialMobs }

    public enum TowerType { Solo, Group }

    public enum TowerRewardTarget { AllPlayers, RandomPlayer }

    public enum MessageType { Normal, System, Hint, Announcement }

    /// <summary>
    /// The eight directions clockwise from Up, valued 0 to 7.
    /// </summary>
    public enum MirDirection : byte { Up, UpRight, Right, DownRight, Down, DownLeft, Left, UpLeft }

    public enum MirAction : byte { Standing, Moving, Attack, Die }

    public enum MirAnimation : byte { Standing, Walking, Running, Mount }

    public enum SoundIndex { None, Ding }
}
