/*
 * Sets up the client's global state and connects it to a server for one test, then tears both
 * down. With no player, SEnvir.Start opens a listener and the client's own connection loop reaches
 * it through Config.Port. With a player, a loopback socket pair is built by hand: one end goes to
 * a PlayerConnection held in the static server field, the other to a CConnection, and StartGame is
 * queued at once. Wait checks that static field to decide which side to drive, and Pump turns a
 * timeout into a failed assertion.
 */
using System.Net;
using System.Net.Sockets;
using Client.Controls;
using Client.Envir;
using Client.Envir.Translations;
using Client.Scenes;
using Library;
using Server;
using C = Library.Network.ClientPackets;

namespace Client.Tests
{
    /// <summary>The client joined to the server stand-in (given a player, to a PlayerConnection over loopback), pumped until ready; Dispose ends both and the scene.</summary>
    public class GameSession : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this holds the port from before
        /// SEnvir.Start overwrote it, and Dispose puts it back.
        /// </summary>
        private readonly int oldPort = Config.Port;
        /// <summary>
        /// Static so the static Wait can reach it; null marks the mode where SEnvir is running.
        /// </summary>
        private static PlayerConnection server;

        public GameSession(Func<bool> ready = null, PlayerState player = null)
        {
            // Clears the connection, scene and game left by an earlier session before anything new
            // is built.
            CEnvir.Connection?.Disconnect();
            CEnvir.Connection = null;
            DXControl.ActiveScene?.Dispose();
            DXControl.ActiveScene = null;
            GameScene.Game = null;
            // The tests compare English UI texts, so any other language is replaced.
            if (!(CEnvir.Language is EnglishMessages)) CEnvir.Language = new EnglishMessages();
            Globals.LoadData(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "GameData.txt"));
            CEnvir.StartInformation = null;
            CEnvir.ConnectionTime = DateTime.MinValue;
            CEnvir.Loaded = true;
            // Port 0 lets the system pick a free port, and the number SEnvir.Start returns is the
            // one the client is given.
            if (player == null) Config.Port = SEnvir.Start(0);
            else
            {
                SEnvir.Player = player;
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                TcpClient client = new TcpClient();
                // Connect completes into the listener's backlog, so the accept below returns on
                // this same thread.
                client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                server = new PlayerConnection(listener.AcceptTcpClient());
                // Only the listener closes; the accepted socket stays with the PlayerConnection.
                listener.Stop();
                CEnvir.Connection = new CConnection(client);
                // Login is skipped and the client asks straight away to enter the game as this
                // player's name.
                CEnvir.Enqueue(new C.StartGame { CharacterName = player.Name });
            }
            try
            {
                if (ready != null) Pump(ready);
            }
            catch
            {
                // An object whose constructor throws is never handed back, so nothing else would
                // call Dispose; the globals are restored here before the error goes on.
                Dispose();
                throw;
            }
        }

        public virtual void Dispose()
        {
            // A null server means the SEnvir mode, which has to be stopped.
            if (server == null) SEnvir.Stop();
            CEnvir.Connection?.Disconnect();
            CEnvir.Connection = null;
            server?.Disconnect();
            server = null;
            CEnvir.StartInformation = null;
            // The game and scene are disposed and cleared so the next session builds its own.
            GameScene.Game?.Dispose();
            DXControl.ActiveScene?.Dispose();
            DXControl.ActiveScene = null;
            GameScene.Game = null;
            Config.Port = oldPort;
        }

        /// <summary>Runs the connection (and the given step) until done or 10 s; says whether done.</summary>
        public static bool Wait(Func<bool> done, Action step = null)
        {
            // done is checked before each round, so a condition that already holds returns at
            // once; otherwise it polls every 10 ms until the 10 s deadline.
            for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(10))
            {
                CEnvir.Now = DateTime.Now;
                // In SEnvir mode one call runs the client's connect-and-process loop; in loopback
                // mode both ends are processed by hand on this thread.
                if (server == null) CEnvir.ProcessConnection();
                else
                {
                    CEnvir.Connection.Process();
                    server.Process();
                }
                step?.Invoke();
            }
            // Checked once more so an answer that arrived in the last round still counts.
            return done();
        }

        public static void Pump(Func<bool> done, Action step = null) => Assert.True(Wait(done, step), "no answer");
    }
}
