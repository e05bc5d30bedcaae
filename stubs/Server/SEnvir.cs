// Stands in for the game server's environment: the listener, the connections and the loop that processes them.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;

namespace Server
{
    public static class SEnvir
    {
        public static PlayerState Player;
        public static TcpListener Listener;
        public static readonly List<PlayerConnection> Connections = new List<PlayerConnection>();
        public static readonly ConcurrentQueue<string> CommandQueue = new ConcurrentQueue<string>();
        private static readonly ConcurrentQueue<TcpClient> NewClients = new ConcurrentQueue<TcpClient>();
        public static volatile bool Running;
        private static Thread Loop;

        /// <summary>Listens on 127.0.0.1 (port 0 takes a free one) and starts the loop; returns the port.</summary>
        public static int Start(int port)
        {
            Player = new PlayerState();
            Listener = new TcpListener(IPAddress.Loopback, port);
            Listener.Start();
            Running = true;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            (Loop = new Thread(MainLoop) { IsBackground = true }).Start();
            port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Log($"Listening on 127.0.0.1:{port}, character {Player.Name}.");
            return port;
        }

        public static void Stop()
        {
            Running = false;
            Listener.Stop();
            if (Thread.CurrentThread != Loop) Loop.Join(); // a loop still asleep would run on beside the next Start's
        }

        private static void AcceptLoop()
        {
            try
            {
                while (Running) NewClients.Enqueue(Listener.AcceptTcpClient());
            }
            catch (Exception) { }
        }

        private static void MainLoop()
        {
            while (Running)
            {
                while (NewClients.TryDequeue(out TcpClient client))
                {
                    Log($"Client connected from {client.Client.RemoteEndPoint}.");
                    Connections.Add(new PlayerConnection(client));
                }
                while (CommandQueue.TryDequeue(out string line)) Commands.Run(line);
                foreach (PlayerConnection connection in Connections.ToArray()) connection.Process();
                Thread.Sleep(10);
            }
            foreach (PlayerConnection connection in Connections.ToArray()) connection.Disconnect();
        }

        public static void Log(string text)
        {
            Console.WriteLine($"[{DateTime.Now:HH:mm:ss}] {text}");
        }
    }
}
