// Stands in for the game server's appearance rental, skill level-up and gem extraction.
using Library;
using Library.SystemModels;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerConnection
    {
        partial void EnterGameRental()
        {
            Enqueue(new S.DisciplineInfo { Level = Player.DisciplineLevel });
            Enqueue(Player.GetRentalState());
        }

        public void Process(C.NPCAppearanceRent p)
        {
            NPCGood good = Globals.NPCGoodList.Binding.FirstOrDefault(x => x.Page?.DialogType == NPCDialogType.AppearanceRental && x.Item?.Index == p.ItemIndex);
            long cost = good == null ? 0 : p.Days == 3 ? good.RentalCost3Days : p.Days == 7 ? good.RentalCost7Days : 0;
            ItemInfo item = good?.Item;
            if (item == null || cost <= 0 || (item.ItemType != ItemType.Armour && item.ItemType != ItemType.Weapon) || !Player.CanRent(item))
                SEnvir.Log($"Rent refused: item {p.ItemIndex} is not offered for {p.Days} days to this character.");
            else if (cost > Player.GameGold)
                SEnvir.Log($"Rent refused: {item.ItemName} for {p.Days} days costs {cost} Game Gold, the player has {Player.GameGold}.");
            else
            {
                Player.GameGold -= cost;
                bool armour = item.ItemType == ItemType.Armour;
                ItemInfo current = armour ? Player.RentalArmour : Player.RentalWeapon;
                DateTime expiry = armour ? Player.RentalArmourExpiry : Player.RentalWeaponExpiry;
                // The same appearance again adds its days; another one replaces it.
                expiry = (current == item && expiry > DateTime.Now ? expiry : DateTime.Now).AddDays(p.Days);
                if (armour) { Player.RentalArmour = item; Player.RentalArmourExpiry = expiry; }
                else { Player.RentalWeapon = item; Player.RentalWeaponExpiry = expiry; }
            }
            Enqueue(Player.GetRentalState());
        }

        public void Process(C.NPCAppearanceRemove p)
        {
            if (p.Weapon) Player.RentalWeapon = null;
            else Player.RentalArmour = null;
            Enqueue(Player.GetRentalState());
        }

        public void Process(C.NPCSkillLevelUp p)
        {
            ClientUserMagic magic = Player.Magics.FirstOrDefault(x => x.Info?.Magic == p.Magic);
            int next = (magic?.Level ?? 0) + 1, cost = SkillProgressionRules.GetMasteryStoneCost(next);
            List<ClientUserItem> stones = Player.Inventory.Where(x => x?.Info?.ItemType == ItemType.SkillStone && x.Info.Shape == magic?.InfoIndex).ToList();
            string refusal = magic == null || magic.ItemRequired ? "the skill is not learned"
                : magic.Level < SkillProgressionRules.TrainingMaxLevel ? "the skill still trains by use"
                : magic.Level >= SkillProgressionRules.MaxLevel ? "the skill is at its maximum level"
                : Player.Stats[Stat.Rebirth] < SkillProgressionRules.GetMasteryRequiredRebirth(next) ? "rebirth too low"
                : Player.DisciplineLevel < SkillProgressionRules.GetMasteryRequiredDiscipline(next) ? "discipline too low"
                : stones.Sum(x => x.Count) < cost ? "not enough skill stones" : null;
            if (refusal != null)
                SEnvir.Log($"Skill level-up refused: {refusal}.");
            else
            {
                long left = cost;
                foreach (ClientUserItem stone in stones)
                {
                    long take = Math.Min(left, stone.Count);
                    stone.Count -= take;
                    left -= take;
                    if (stone.Count == 0) Player.Inventory[Array.IndexOf(Player.Inventory, stone)] = null;
                }
                magic.Level = next;
            }
            Enqueue(new S.NPCSkillLevelUp { Magic = magic, Inventory = Player.Inventory });
        }

        public void Process(C.RequestItemGems p)
        {
            Enqueue(Player.GetGemList(Player.GemItemAt(p.GridType, p.Slot)));
        }

        /// <summary>Takes the chosen gems (all when Indices is null) into the inventory for gold per gem; all at once costs 75% but uses up a Gem Essence.</summary>
        public void Process(C.ExtractItemGems p)
        {
            ClientUserItem item = Player.GemItemAt(p.GridType, p.Slot), tool = Player.GemItemAt(p.ToolGridType, p.ToolSlot);
            List<ItemInfo> gems = item != null && Player.ItemGems.TryGetValue(item, out List<ItemInfo> list) ? list : new List<ItemInfo>();
            List<int> indices = (p.Indices ?? Enumerable.Range(0, gems.Count).ToList()).Distinct().OrderByDescending(x => x).ToList();
            long cost = item == null ? 0 : (long)PlayerState.GetExtractCostPerGem(item.Info.Rarity) * indices.Count;
            if (p.Indices == null) cost = cost * 75 / 100;
            string refusal = gems.Count == 0 || indices.Count == 0 || indices.Any(x => x < 0 || x >= gems.Count) ? "no such gems"
                : p.Currency != CurrencyType.Gold ? "gems are paid for in gold"
                : p.Indices == null && tool?.Info?.ItemName != PlayerState.GemEssenceName ? "extracting all needs a Gem Essence"
                : cost > Player.Gold ? $"costs {cost} gold, the player has {Player.Gold}"
                : Player.Inventory.Count(x => x == null) < indices.Count ? "no room in the inventory" : null;
            if (refusal != null)
                SEnvir.Log($"Gem extraction refused: {refusal}.");
            else
            {
                Player.Gold -= cost;
                foreach (int index in indices)
                {
                    Player.Inventory[Player.FreeInventorySlot()] = new ClientUserItem(gems[index], 1);
                    gems.RemoveAt(index);
                }
                if (p.Indices == null && --tool.Count == 0) Player.Inventory[Array.IndexOf(Player.Inventory, tool)] = null;
            }
            Enqueue(new S.ItemGemsExtracted { Success = refusal == null, Gold = Player.Gold, Inventory = Player.Inventory });
            Enqueue(Player.GetGemList(item));
        }
    }
}
