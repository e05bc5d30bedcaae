// Stands in for the game server's codex and boss tracker answers.
using C = Library.Network.ClientPackets;

namespace Server
{
    public partial class PlayerConnection
    {
        public void Process(C.CodexRequest p)
        {
            Enqueue(Player.GetCodexList());
        }

        public void Process(C.BossTrackerRequest p)
        {
            Enqueue(Player.GetBossTrackerList());
        }
    }
}
