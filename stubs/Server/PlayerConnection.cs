// Stands in for the game server's link to a player: logs each packet in and out and answers it.
// The Process(C.Name) handlers of each part of the game lie in the PlayerConnection.*.cs files.
using System.Net.Sockets;
using Library.Network;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Server
{
    public partial class PlayerConnection : BaseConnection
    {
        public PlayerState Player => SEnvir.Player;

        public PlayerConnection(TcpClient client) : base(client)
        {
        }

        public override void Enqueue(Packet p)
        {
            SEnvir.Log($"out {Describe(p)}");
            base.Enqueue(p);
        }

        protected override void Handle(Packet p)
        {
            SEnvir.Log($"in  {Describe(p)}");
            base.Handle(p);
        }

        protected override void OnDisconnected()
        {
            SEnvir.Log("Client disconnected.");
            SEnvir.Connections.Remove(this);
        }

        private static string Describe(Packet p)
        {
            return string.Join(" ", new[] { p.GetType().Name }.Concat(p.GetType().GetFields().Select(x => $"{x.Name}={x.GetValue(p)}")));
        }

        public void Process(C.StartGame p)
        {
            if (!string.Equals(p.CharacterName, Player.Name, StringComparison.OrdinalIgnoreCase))
            {
                Enqueue(new S.StartGameRefused { Reason = $"No character named {p.CharacterName}." });
                return;
            }
            Enqueue(Player.GetStartInformation());
            EnterGameScene();
            EnterGameActivities();
            EnterGameAtlas();
            EnterGameHorse();
            EnterGameCrafting();
            EnterGameRental();
            EnterGameEvents();
            EnterGameGuild();
        }

        /// <summary>What a server sends on entering the game, each part pushed by the PlayerConnection.*.cs file that answers its packets.</summary>
        partial void EnterGameScene();
        partial void EnterGameActivities();
        partial void EnterGameAtlas();
        partial void EnterGameHorse();
        partial void EnterGameCrafting();
        partial void EnterGameRental();
        partial void EnterGameEvents();
        partial void EnterGameGuild();
    }
}
