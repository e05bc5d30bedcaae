// Stands in for NPC clicks until the map's NPCs call their pages: pushes an NPC page to the player.
using Library;
using S = Library.Network.ServerPackets;

namespace Server
{
    public static partial class Commands
    {
        /// <summary>rentalnpc N: shows the player NPC page N (4 appearance rental, 5 skill level-up, 8 gem extraction).</summary>
        public static void RentalNpc(string[] args)
        {
            int index = int.Parse(args[0]);
            if (Globals.Find(Globals.NPCPageList, index) == null) throw new ArgumentException($"no NPC page {index}");
            foreach (PlayerConnection connection in SEnvir.Connections) connection.Enqueue(new S.NPCResponse { PageIndex = index });
        }
    }
}
