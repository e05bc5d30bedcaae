/*
 * Builds one day's login reward from DailyRewardItemInfo rows. GetDailyReward keeps the rows for
 * that day whose rebirth and tier are at or below the player's and which link to an item. It then
 * picks the highest rebirth, then the highest tier, and merges that group's rows into one entry of
 * item components. DailyRewardEntry gives a display name in English or Polish, falling back to a
 * list of its components.
 */
using Library.SystemModels;
using MirDB;

namespace Library
{
    public static partial class Globals
    {
        /// <summary>
        /// A public static DBCollection field, so LoadData finds and fills it like the tables in
        /// Globals.cs.
        /// </summary>
        public static DBCollection<DailyRewardItemInfo> DailyRewardItemInfoList = new DBCollection<DailyRewardItemInfo>();

        public sealed class DailyRewardComponent
        {
            public string ItemName;
            public int Amount;
        }

        public sealed class DailyRewardEntry
        {
            public string Name, NamePolish;
            public List<DailyRewardComponent> Components = new List<DailyRewardComponent>();
            /// <summary>
            /// The first component's item name, or null for an entry with no components.
            /// </summary>
            public string IconItemName => Components.FirstOrDefault()?.ItemName;

            public string GetDisplayName(bool polish)
            {
                string name = polish && !string.IsNullOrEmpty(NamePolish) ? NamePolish : Name;
                // Polish is used only when asked for and non-empty. If the chosen name is empty,
                // the components are joined, for example "Gold x500 + Potion", with the amount
                // shown only when it is above 1.
                return !string.IsNullOrEmpty(name) ? name : string.Join(" + ", Components.Select(x => x.Amount > 1 ? $"{x.ItemName} x{x.Amount}" : x.ItemName));
            }
        }

        /// <summary>The reward of day 1..7 for the highest rebirth, then tier, at or below the player's that has rows for that day; null if none.</summary>
        public static DailyRewardEntry GetDailyReward(int day, int progressionTier, int rebirth)
        {
            List<DailyRewardItemInfo> rows = DailyRewardItemInfoList.Binding.Where(x => x.Day == day && x.Tier <= progressionTier && x.Rebirth <= rebirth && x.Item != null).ToList();
            if (rows.Count == 0) return null;
            // Rebirth outranks tier: for rebirth 2 and tier 3, rows at (1,5), (2,1) and (2,2) give
            // (2,2).
            DailyRewardItemInfo best = rows.OrderByDescending(x => x.Rebirth).ThenByDescending(x => x.Tier).First();
            // Every row of the chosen rebirth and tier, in Index order, becomes one component.
            rows = rows.Where(x => x.Rebirth == best.Rebirth && x.Tier == best.Tier).OrderBy(x => x.Index).ToList();
            DailyRewardEntry entry = new DailyRewardEntry
            {
                Name = rows.Select(x => x.Name).FirstOrDefault(x => !string.IsNullOrEmpty(x)),
                NamePolish = rows.Select(x => x.NamePolish).FirstOrDefault(x => !string.IsNullOrEmpty(x)),
            };
            foreach (DailyRewardItemInfo row in rows)
                entry.Components.Add(new DailyRewardComponent { ItemName = row.Item.ItemName, Amount = row.Amount });
            return entry;
        }
    }
}
