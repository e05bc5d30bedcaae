// Stands in for the game server's item and NPC handling for the game scene.
using Library;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerConnection
    {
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
        }
    }
}
