/*
 * Applies item moves, NPC page responses and new map objects to the game scene. NPCs, monsters and
 * ground items are built from their info lists and added to the map control.
 */
using Client.Controls;
using Client.Models;
using Client.Scenes;
using Library;
using Library.SystemModels;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public partial class CConnection
    {
        public void Process(S.ItemMove p)
        {
            GameScene game = GameScene.Game;
            if (game == null || !p.Success) return;
            // If the scene has no grid for either value, the swap is skipped.
            ClientUserItem[] from = game.GetGrid(p.FromGrid), to = game.GetGrid(p.ToGrid);
            if (from == null || to == null) return;
            ClientUserItem item = from[p.FromSlot];
            // The two slots are swapped, so moving into an empty slot leaves the source empty.
            from[p.FromSlot] = to[p.ToSlot];
            to[p.ToSlot] = item;
            game.RefreshGrids();
        }

        public void Process(S.NPCResponse p)
        {
            GameScene.Game?.OpenNPCPage(Globals.Find(Globals.NPCPageList, p.PageIndex));
        }

        public void Process(S.ObjectNPC p)
        {
            NPCInfo info = Globals.Find(Globals.NPCInfoList, p.NPCIndex);
            // If the NPC lookup gives null, the name is null as well.
            GameScene.Game?.MapControl.AddObject(new NPCObject { ObjectID = p.ObjectID, NPCInfo = info, Name = info?.NPCName, CurrentLocation = p.Location });
        }

        public void Process(S.ObjectMonster p)
        {
            GameScene.Game?.MapControl.AddObject(new MonsterObject(Globals.Find(Globals.MonsterInfoList, p.MonsterIndex)) { ObjectID = p.ObjectID, CurrentLocation = p.Location, Direction = p.Direction });
        }

        public void Process(S.ObjectItem p)
        {
            GameScene.Game?.MapControl.AddObject(new ItemObject { ObjectID = p.ObjectID, Item = p.Item, Name = p.Item?.Info?.ItemName, CurrentLocation = p.Location });
        }
    }
}
