// Stands in for an NPC click until NPCs stand on the map: `npc 1` shows the player that NPC page.
using S = Library.Network.ServerPackets;

namespace Server
{
    public static partial class Commands
    {
        public static void Npc(string[] args)
        {
            foreach (PlayerConnection connection in SEnvir.Connections) connection.Enqueue(new S.NPCResponse { PageIndex = int.Parse(args[0]) });
        }
    }
}
