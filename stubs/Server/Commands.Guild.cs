// Stands in for the game server's announcement command: "announce <text>" shows the text to every player.
using S = Library.Network.ServerPackets;

namespace Server
{
    public static partial class Commands
    {
        public static void Announce(string[] args)
        {
            string text = string.Join(" ", args);
            if (text.Length == 0)
            {
                SEnvir.Log("announce <text>");
                return;
            }
            foreach (PlayerConnection connection in SEnvir.Connections.ToArray()) connection.Enqueue(new S.Announcement { Text = text });
        }
    }
}
