using System.Net.Sockets;
using Library.Network;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    /// <summary>The link to the game server; the Process(S.Name) handlers for each feature's windows stand in that feature's partial file (CConnection.Horse.cs, ...).</summary>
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
