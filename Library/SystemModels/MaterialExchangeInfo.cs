/*
 * Defines the material exchange record and adds to the partial Globals class a static collection
 * for these records.
 */
using MirDB;

namespace Library.SystemModels
{
    /// <summary>One material exchange: RequiredAmount of Item for RewardAmount of RewardItem, or RewardGold.</summary>
    public sealed class MaterialExchangeInfo : DBObject
    {
        public int SortOrder { get; set; }
        public string Category { get; set; }
        public ItemInfo Item { get; set; }
        public long RequiredAmount { get; set; }
        public ItemInfo RewardItem { get; set; }
        public long RewardAmount { get; set; }
        public long RewardGold { get; set; }
    }
}

namespace Library
{
    public static partial class Globals
    {
        /// <summary>
        /// Set by a field initialiser, so it is not null unless something reassigns it.
        /// </summary>
        public static MirDB.DBCollection<SystemModels.MaterialExchangeInfo> MaterialExchangeInfoList = new MirDB.DBCollection<SystemModels.MaterialExchangeInfo>();
    }
}
