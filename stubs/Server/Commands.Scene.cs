// Stands in for the game server's admin console: `npc 1` shows the player NPC page 1, as clicking its NPC on the map does.
using S = Library.Network.ServerPackets;

namespace Server
{
    public static partial class Commands
    {
        public static void Npc(string[] args)
        {
            Push(new S.NPCResponse { PageIndex = int.Parse(args[0]) });
        }
    }
}
