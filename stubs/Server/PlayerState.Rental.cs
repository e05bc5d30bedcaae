// Stands in for the game server's record of the player's rented appearances, Discipline, skill levels and embedded gems.
using Library;
using Library.SystemModels;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerState
    {
        public const string GemEssenceName = "Gem Essence";

        public ItemInfo RentalArmour, RentalWeapon;
        public DateTime RentalArmourExpiry, RentalWeaponExpiry;
        public int DisciplineLevel = 1;
        /// <summary>The gems embedded in each item, in order.</summary>
        public Dictionary<ClientUserItem, List<ItemInfo>> ItemGems = new Dictionary<ClientUserItem, List<ItemInfo>>();

        /// <summary>Starts with two warrior skills (one at its maximum), Slaying stones, a sword holding two gems and Gem Essence.</summary>
        private void GiveStartingSkillsAndGems()
        {
            Magics.Add(new ClientUserMagic { InfoIndex = 1, Level = SkillProgressionRules.MaxLevel });
            Magics.Add(new ClientUserMagic { InfoIndex = 2, Level = SkillProgressionRules.TrainingMaxLevel });
            AddItem(12, 3);
            ClientUserItem sword = AddItem(2, 1);
            if (sword != null) ItemGems[sword] = new List<ItemInfo> { Globals.Find(Globals.ItemInfoList, 15), Globals.Find(Globals.ItemInfoList, 52) };
            AddItem(53, 2);
        }

        public bool CanRent(ItemInfo info)
        {
            return (info.RequiredGender == RequiredGender.None || (info.RequiredGender & (Gender == MirGender.Male ? RequiredGender.Male : RequiredGender.Female)) != 0)
                && (info.RequiredClass == RequiredClass.None || (info.RequiredClass & (RequiredClass)(1 << (int)Class)) != 0);
        }

        public S.AppearanceRentalState GetRentalState()
        {
            DateTime now = DateTime.Now;
            if (RentalArmourExpiry <= now) RentalArmour = null;
            if (RentalWeaponExpiry <= now) RentalWeapon = null;
            return new S.AppearanceRentalState
            {
                ArmourActive = RentalArmour != null,
                ArmourItemIndex = RentalArmour?.Index ?? 0,
                ArmourShape = RentalArmour?.Shape ?? 0,
                ArmourRemaining = RentalArmour != null ? RentalArmourExpiry - now : TimeSpan.Zero,
                WeaponActive = RentalWeapon != null,
                WeaponItemIndex = RentalWeapon?.Index ?? 0,
                WeaponShape = RentalWeapon?.Shape ?? 0,
                WeaponRemaining = RentalWeapon != null ? RentalWeaponExpiry - now : TimeSpan.Zero,
                GameGold = GameGold,
            };
        }

        public S.ItemGemList GetGemList(ClientUserItem item)
        {
            List<ItemInfo> gems = item != null && ItemGems.TryGetValue(item, out List<ItemInfo> list) ? list : new List<ItemInfo>();
            return new S.ItemGemList { Gems = gems.Select(x => new ClientItemGemInfo { ItemInfoIndex = x.Index, ItemName = x.ItemName, Icon = x.Image }).ToList() };
        }

        public ClientUserItem GemItemAt(GridType grid, int slot)
        {
            ClientUserItem[] items = GetGrid(grid);
            return items != null && slot >= 0 && slot < items.Length ? items[slot] : null;
        }

        /// <summary>Gold per gem taken out of an item of this rarity.</summary>
        public static int GetExtractCostPerGem(Rarity rarity)
        {
            switch (rarity)
            {
                case Rarity.Refined: return 75000;
                case Rarity.Superior: return 200000;
                case Rarity.Elite: return 500000;
                case Rarity.Epic: return 1250000;
                case Rarity.Legendary: return 3000000;
                default: return 25000;
            }
        }
    }
}
