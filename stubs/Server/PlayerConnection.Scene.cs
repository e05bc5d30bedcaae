// Stands in for the game server's map, item and NPC handling for the game scene.
using System.Drawing;
using Library;
using Library.SystemModels;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerConnection
    {
        public const uint NPCObjectBase = 1000, MonsterObjectBase = 2000, ItemObjectBase = 3000;

        /// <summary>
        /// Sends what is in view: the NPCs of the player's map in a row above him, a few monsters below, and the
        /// ground items. The start information was queued just before and still refers to the player's item arrays,
        /// and queued packets are written later, so the starting items given here go out with it.
        /// </summary>
        partial void EnterGameScene()
        {
            Point at = Player.Location;
            SendNPCsInView();
            int n = 0;
            foreach (MonsterInfo monster in Globals.MonsterInfoList.Binding.Take(4))
                Enqueue(new S.ObjectMonster { ObjectID = MonsterObjectBase + (uint)monster.Index, MonsterIndex = monster.Index, Location = new Point(at.X - 9 + n++ * 3, at.Y + 6), Direction = MirDirection.Down });
            for (int i = 0; i < Player.GroundItems.Count; i++)
            {
                var ground = Player.GroundItems[i];
                Enqueue(new S.ObjectItem { ObjectID = ItemObjectBase + (uint)i, Item = new ClientUserItem(Globals.Find(Globals.ItemInfoList, ground.Item), ground.Count), Location = new Point(at.X + ground.Offset.X, at.Y + ground.Offset.Y) });
            }
        }

        /// <summary>Sends the NPCs of the player's map in a row above him; only these answer an NPC call.</summary>
        private void SendNPCsInView()
        {
            Point at = Player.Location;
            Player.NPCsInView.Clear();
            int n = 0;
            foreach (NPCInfo npc in Globals.NPCInfoList.Binding.Where(x => x.Region?.Map?.Index == Player.MapIndex))
            {
                uint id = NPCObjectBase + (uint)npc.Index;
                Player.NPCsInView[id] = npc;
                Enqueue(new S.ObjectNPC { ObjectID = id, NPCIndex = npc.Index, Location = new Point(at.X - 7 + n++ * 2, at.Y - 5) });
            }
        }

        public void Process(C.NPCCall p)
        {
            if (!Player.NPCsInView.TryGetValue(p.ObjectID, out NPCInfo npc) || npc.EntryPage == null)
            {
                SEnvir.Log($"No NPC with a page has object id {p.ObjectID}.");
                return;
            }
            Enqueue(new S.NPCResponse { ObjectID = p.ObjectID, PageIndex = npc.EntryPage.Index });
        }

        public void Process(C.ItemMove p)
        {
            ClientUserItem[] from = Player.GetGrid(p.FromGrid), to = Player.GetGrid(p.ToGrid);
            bool success = from != null && to != null && p.FromSlot >= 0 && p.FromSlot < from.Length && p.ToSlot >= 0 && p.ToSlot < to.Length && from[p.FromSlot] != null;
            if (success)
            {
                ClientUserItem item = from[p.FromSlot];
                from[p.FromSlot] = to[p.ToSlot];
                to[p.ToSlot] = item;
            }
            Enqueue(new S.ItemMove { FromGrid = p.FromGrid, FromSlot = p.FromSlot, ToGrid = p.ToGrid, ToSlot = p.ToSlot, Success = success });
            if (success && (p.FromGrid == GridType.HorseEquipment || p.ToGrid == GridType.HorseEquipment)) SendHorseInfo();
        }
    }
}
