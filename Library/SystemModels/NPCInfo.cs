/*
 * Database records for NPCs. An NPC has a Location in a MapRegion and an EntryPage. A page has a
 * dialog type, a currency and a list of goods. Each good points back to its page and names an item
 * with costs for 3 and 7 days.
 */
using MirDB;

namespace Library.SystemModels
{
    public sealed class NPCInfo : DBObject
    {
        public string NPCName { get; set; }
        public NPCCategory Category { get; set; }
        public MapRegion Region { get; set; }
        public NPCPage EntryPage { get; set; }
        public System.Drawing.Point Location { get; set; }
    }

    public sealed class NPCPage : DBObject
    {
        public string Description { get; set; }
        public NPCDialogType DialogType { get; set; }
        public CurrencyInfo Currency { get; set; }
        public List<NPCGood> Goods { get; } = new List<NPCGood>();
    }

    public sealed class NPCGood : DBObject
    {
        public NPCPage Page { get; set; }
        public ItemInfo Item { get; set; }
        public long RentalCost3Days { get; set; }
        public long RentalCost7Days { get; set; }
    }
}
