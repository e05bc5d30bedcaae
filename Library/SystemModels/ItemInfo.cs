/*
 * Database record types for items, currencies, magic, help pages, milestones, guild shop entries
 * and guild boosts. ItemInfo is the hub the other types point to: CurrencyInfo links one as
 * DropItem and GuildBoostInfo links one as IconItem. GuildShopItemInfo links to a GuildBoostInfo
 * through Boost. Each type that keeps a Polish text next to its main text gets its display string
 * from Globals.Localise with the caller's language.
 */
using System.Drawing;
using MirDB;

namespace Library.SystemModels
{
    public sealed class ItemInfo : DBObject
    {
        public string ItemName { get; set; }
        public ItemType ItemType { get; set; }
        public Rarity Rarity { get; set; }
        public ItemEffect ItemEffect { get; set; }
        public int Image { get; set; }
        public int Shape { get; set; }
        /// <summary>
        /// Defaults to RequiredClass.All rather than to the first value of the enum.
        /// </summary>
        public RequiredClass RequiredClass { get; set; } = RequiredClass.All;
        public RequiredGender RequiredGender { get; set; }
        public RequiredType RequiredType { get; set; }
        public int RequiredAmount { get; set; }
        /// <summary>
        /// Each item gets its own Stats object, so changing one item's stats never touches
        /// another's; a stat the item lacks reads as zero.
        /// </summary>
        public Stats Stats { get; set; } = new Stats();
    }

    public sealed class CurrencyInfo : DBObject
    {
        public string Name { get; set; }
        public string Abbreviation { get; set; }
        public CurrencyType Type { get; set; }
        public ItemInfo DropItem { get; set; }
    }

    public sealed class MagicInfo : DBObject
    {
        public string Name { get; set; }
        public MagicType Magic { get; set; }
        public MirClass Class { get; set; }
        public MagicSchool School { get; set; }
        public int Icon { get; set; }
    }

    public sealed class HelpInfo : DBObject
    {
        public int Order { get; set; }
        public string Title { get; set; }
        public string TitlePolish { get; set; }
        public string Text { get; set; }
        public string TextPolish { get; set; }

        /// <summary>
        /// Hands the language and both titles to Globals.Localise, which picks the text.
        /// </summary>
        public string GetTitle(string language) => Globals.Localise(language, Title, TitlePolish);
    }

    public sealed class MilestoneInfo : DBObject
    {
        public string Title { get; set; }
        public string TitlePolish { get; set; }
        /// <summary>
        /// The outline is black unless the record sets another colour.
        /// </summary>
        public Color OutlineColour { get; set; } = Color.Black;

        public string GetTitle(string language) => Globals.Localise(language, Title, TitlePolish);
    }

    public sealed class GuildShopItemInfo : DBObject
    {
        public string ItemName { get; set; }
        public string DisplayName { get; set; }
        public int Count { get; set; }
        public long Cost { get; set; }
        public int RequiredGuildLevel { get; set; }
        public long RequiredMemberContribution { get; set; }
        public bool IsGuildBoost { get; set; }
        public GuildBoostInfo Boost { get; set; }
    }

    public sealed class GuildBoostInfo : DBObject
    {
        public string Name { get; set; }
        public string NamePolish { get; set; }
        public string Description { get; set; }
        public string DescriptionPolish { get; set; }
        public ItemInfo IconItem { get; set; }
        public int MaxLevel { get; set; }
        public long Cost { get; set; }
        public int RequiredGuildLevel { get; set; }
        public long RequiredMemberContribution { get; set; }

        /// <summary>
        /// These two getters pass the language and each text pair to Globals.Localise, the same way
        /// the other records here do.
        /// </summary>
        public string GetDisplayName(string language) => Globals.Localise(language, Name, NamePolish);
        public string GetDescription(string language) => Globals.Localise(language, Description, DescriptionPolish);
    }
}
