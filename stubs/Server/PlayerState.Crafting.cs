// Stands in for the game server's bag handling for crafting, recycling and material exchange.
using Library;
using Library.SystemModels;

namespace Server
{
    public partial class PlayerState
    {
        /// <summary>The crafting starter items: recipes, materials, and crafted items to recycle, from the middle of the bag on.</summary>
        private void GiveCraftingItems()
        {
            int slot = Inventory.Length / 2;
            foreach (ClientUserItem item in new[]
            {
                new ClientUserItem { InfoIndex = 11, Count = 2 },
                new ClientUserItem { InfoIndex = 41, Count = 1 },
                new ClientUserItem { InfoIndex = 8, Count = 12 },
                new ClientUserItem { InfoIndex = 9, Count = 6 },
                new ClientUserItem { InfoIndex = 10, Count = 3 },
                new ClientUserItem { InfoIndex = 3, Count = 1, CraftingOriginIndex = 1 },
                new ClientUserItem { InfoIndex = 5, Count = 1, ProfessionCraftingOriginIndex = 2, ProfessionCraftingOriginDesign = 1 },
                new ClientUserItem { InfoIndex = 6, Count = 1, ProfessionCraftingOriginIndex = 1, ProfessionCraftingOriginDesign = 2, AddedStats = new Stats { [Stat.MagicResist] = -2, [Stat.MaxAC] = 1 } },
                new ClientUserItem { InfoIndex = 2, Count = 1 },
            })
            {
                while (Inventory[slot] != null) slot++;
                Inventory[slot] = item;
            }
        }

        public ClientUserItem BagItem(CellLinkInfo link)
        {
            return link?.GridType == GridType.Inventory && link.Slot >= 0 && link.Slot < Inventory.Length ? Inventory[link.Slot] : null;
        }

        public long BagCount(int itemIndex) => Inventory.Where(x => x != null && x.InfoIndex == itemIndex).Sum(x => x.Count);

        public void BagTakeAt(int slot, long amount)
        {
            Inventory[slot].Count -= amount;
            if (Inventory[slot].Count <= 0) Inventory[slot] = null;
        }

        public void BagTake(int itemIndex, long amount)
        {
            for (int i = 0; i < Inventory.Length && amount > 0; i++)
            {
                if (Inventory[i]?.InfoIndex != itemIndex) continue;
                long take = Math.Min(amount, Inventory[i].Count);
                BagTakeAt(i, take);
                amount -= take;
            }
        }

        /// <summary>Crafting materials join a stack of their kind; anything else takes the first free slot.</summary>
        public bool BagAdd(ClientUserItem item)
        {
            ClientUserItem stack = item.Info?.ItemType == ItemType.CraftingIngredient ? Inventory.FirstOrDefault(x => x != null && x.InfoIndex == item.InfoIndex) : null;
            if (stack != null)
            {
                stack.Count += item.Count;
                return true;
            }
            int slot = FreeInventorySlot();
            if (slot < 0) return false;
            Inventory[slot] = item;
            return true;
        }

        /// <summary>The stand-in keeps gold, game gold and fame points; other currencies count as none.</summary>
        public long CurrencyAmount(CurrencyInfo info) => info?.Type == CurrencyType.Gold ? Gold : info?.Type == CurrencyType.GameGold ? GameGold : info?.Type == CurrencyType.FamePoints ? FamePoints : 0;

        public void Spend(CurrencyInfo info, long amount)
        {
            if (info.Type == CurrencyType.Gold) Gold -= amount;
            else if (info.Type == CurrencyType.GameGold) GameGold -= amount;
            else if (info.Type == CurrencyType.FamePoints) FamePoints -= amount;
        }
    }
}
