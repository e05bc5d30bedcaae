// Stands in for the game server's map and starting gear: what the one player sees around him and carries at first.
using System.Drawing;
using Library;
using Library.SystemModels;

namespace Server
{
    public partial class PlayerState
    {
        /// <summary>NPCs in view by object ID, so an NPC call finds its NPC.</summary>
        public readonly Dictionary<uint, NPCInfo> NPCsInView = new Dictionary<uint, NPCInfo>();
        /// <summary>Items on the ground as (item index, count, offset from the player); those within two cells of each other pile up.</summary>
        public readonly List<(int Item, long Count, Point Offset)> GroundItems = new List<(int, long, Point)>
        {
            (4, 1, new Point(3, 2)), (1, 250, new Point(5, 2)), (7, 3, new Point(7, 2)), (3, 1, new Point(3, 4)), (9, 2, new Point(5, 4)), (15, 1, new Point(7, 4)),
            (8, 5, new Point(-6, 3)), (10, 1, new Point(-5, 4)),
            (2, 1, new Point(-2, 8)),
        };
        /// <summary>The bag and equipment a new character starts with.</summary>
        private void GiveStartingItems()
        {
            int[][] bag = { new[] { 7, 10 }, new[] { 3, 1 }, new[] { 6, 1 }, new[] { 8, 20 }, new[] { 15, 2 }, new[] { 12, 1 } };
            foreach (int[] item in bag) AddItem(item[0], item[1]);
            Equipment[(int)EquipmentSlot.Weapon] = new ClientUserItem(Globals.Find(Globals.ItemInfoList, 2), 1);
            Equipment[(int)EquipmentSlot.Armour] = new ClientUserItem(Globals.Find(Globals.ItemInfoList, 5), 1);
        }
    }
}
