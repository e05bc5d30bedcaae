using MirDB;

namespace Library.SystemModels
{
    /// <summary>One item of a daily reward: the rows of one Day, Tier and Rebirth make up that day's reward.</summary>
    public sealed class DailyRewardItemInfo : DBObject
    {
        public int Day { get; set; }
        public int Tier { get; set; } = 1;
        public int Rebirth { get; set; }
        public ItemInfo Item { get; set; }
        public int Amount { get; set; } = 1;
        public string Name { get; set; }
        public string NamePolish { get; set; }
    }
}
