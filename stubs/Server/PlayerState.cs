// Stands in for the game server's character record: the one player's state, kept in memory.
// The state of each part of the game lies in the PlayerState.*.cs files.
using System.Drawing;
using Library;
using Library.SystemModels;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerState
    {
        public string Name = Settings.CharacterName;
        public MirClass Class = Settings.Class;
        public MirGender Gender = Settings.Gender;
        public int Level = Settings.Level;
        public long Experience = Settings.Experience;
        public long Gold = Settings.Gold;
        public long GameGold = Settings.GameGold;
        public int MapIndex = Settings.MapIndex;
        public Point Location = Settings.Location;
        public Stats Stats = new Stats { [Stat.DropRate] = 25, [Stat.Drops] = 25, [Stat.Rebirth] = Settings.Rebirth };
        public ClientUserItem[] Inventory = new ClientUserItem[Globals.InventorySize];
        public ClientUserItem[] Equipment = new ClientUserItem[Math.Max(Globals.EquipmentSize, 29)];
        public List<ClientUserMagic> Magics = new List<ClientUserMagic>();

        /// <summary>The character's starting bag, equipment and skills.</summary>
        public PlayerState()
        {
            AddItem(Globals.ItemInfoList.Binding.FirstOrDefault(x => x.ItemEffect == ItemEffect.UniversalTeleport)?.Index ?? 0, 2);
            GiveStartingItems();
            GiveStartingSkillsAndGems();
            GiveStartingHorseItems();
            GiveCraftingItems();
        }

        /// <summary>Puts the item into the first free bag slot; null when there is no such item or no room.</summary>
        public ClientUserItem AddItem(int index, long count)
        {
            ItemInfo info = Globals.Find(Globals.ItemInfoList, index);
            int slot = FreeInventorySlot();
            return info == null || slot < 0 ? null : Inventory[slot] = new ClientUserItem(info, count);
        }

        public int FreeInventorySlot() => Array.IndexOf(Inventory, null);

        public ClientUserItem[] GetGrid(GridType grid)
        {
            return grid == GridType.Inventory ? Inventory : grid == GridType.Equipment || grid == GridType.HorseEquipment ? Equipment : null;
        }

        public S.StartInformation GetStartInformation()
        {
            return new S.StartInformation
            {
                Name = Name,
                Class = Class,
                Gender = Gender,
                Level = Level,
                Experience = Experience,
                Gold = Gold,
                GameGold = GameGold,
                MapIndex = MapIndex,
                Location = Location,
                Stats = Stats,
                Inventory = Inventory,
                Equipment = Equipment,
                Magics = Magics,
            };
        }
    }
}
