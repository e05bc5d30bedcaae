using System.Net.Sockets;
using Library.Network;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    /// <summary>The link to the game server; each group of windows adds its Process(S.Name) handlers in CConnection.Group.cs.</summary>
    public partial class CConnection : BaseConnection
    {
        public CConnection(TcpClient client) : base(client)
        {
        }

        protected override void OnDisconnected()
        {
            CEnvir.ShowConnectionMessage(string.Format(CEnvir.Language.ConnectionDisconnectedMessage, CEnvir.Language.ConnectionReasonUnknown));
        }

        public void Process(S.StartInformation p)
        {
            CEnvir.EnterGame(p);
        }

        public void Process(S.StartGameRefused p)
        {
            CEnvir.ShowConnectionMessage(p.Reason);
        }
    }
}
