using System.Drawing;
using System.Net.Sockets;
using System.Text;
using Client.Controls;
using Client.Envir.Translations;
using Client.Scenes;
using Client.UserModels;
using Library;
using Library.Network;
using MirDB;
using C = Library.Network.ClientPackets;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public static class CEnvir
    {
        public static TargetForm Target;
        public static StringMessages Language { get; set; }
        public static DateTime Now { get; set; } = DateTime.Now;
        public static bool Loaded;
        public static DBCollection<WindowSetting> WindowSettings = new DBCollection<WindowSetting>();
        /// <summary>One library per art file; the files are absent, so each is empty.</summary>
        public static Dictionary<LibraryFile, MirLibrary> LibraryList = Enum.GetValues(typeof(LibraryFile)).Cast<LibraryFile>().ToDictionary(x => x, x => new MirLibrary(x + ".Zl"));

        public static CConnection Connection;
        public static S.StartInformation StartInformation;
        public static string ConnectionMessage;
        public static int ConnectionAttempt;
        public static DateTime ConnectionTime;
        private static TcpClient Connecting;
        private static Task ConnectTask;

        public static string ErrorPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errors.txt");

        /// <summary>Loads the settings file and the texts of the configured language.</summary>
        public static void LoadSettings()
        {
            ConfigReader.Load(typeof(Config));
            LoadLanguage();
        }

        /// <summary>English texts may be edited in their .ini file, written back with every text; a Disabled language class keeps its built-in texts.</summary>
        public static void LoadLanguage()
        {
            StringMessages messages = Config.Language == "Polish" ? new PolishMessages() : new EnglishMessages();
            ConfigReader.Load(messages);
            ConfigReader.Save(messages);
            Language = messages;
        }

        /// <summary>Scales a point size to the screen's DPI so text keeps its pixel size.</summary>
        public static float FontSize(float size)
        {
            // The DPI is read once: under Mono each Graphics.FromHwnd opens a display connection.
            if (DpiX == 0)
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                    DpiX = graphics.DpiX;
            return size * 96F / DpiX;
        }
        private static float DpiX;

        public static void Enqueue(Packet p)
        {
            Connection?.Enqueue(p);
        }

        /// <summary>Once a frame: processes the connection, or connects to the server, retrying every few seconds and saying so.</summary>
        public static void ProcessConnection()
        {
            if (Connection != null)
            {
                Connection.Process();
                if (!Connection.Disconnected) return;
                Connection = null;
                ConnectionTime = Now.AddSeconds(5);
            }

            if (ConnectTask == null)
            {
                if (Now < ConnectionTime) return;
                ConnectionAttempt++;
                Connecting = new TcpClient();
                ConnectTask = Connecting.ConnectAsync(Config.IPAddress, Config.Port);
                return;
            }
            if (!ConnectTask.IsCompleted) return;

            if (ConnectTask.Status == TaskStatus.RanToCompletion)
            {
                Connection = new CConnection(Connecting);
                ConnectionAttempt = 0;
                ShowConnectionMessage(null);
                Connection.Enqueue(new C.StartGame { CharacterName = Config.CharacterName });
            }
            else
            {
                Connecting.Close();
                ConnectionTime = Now.AddSeconds(5);
                ShowConnectionMessage($"{string.Format(Language.LoginConnectionAttemptMessage, ConnectionAttempt)} ({ConnectTask.Exception?.GetBaseException().Message})");
            }
            ConnectTask = null;
            Connecting = null;
        }

        /// <summary>Shows the connection's state in the main window's title; null clears it.</summary>
        public static void ShowConnectionMessage(string message)
        {
            ConnectionMessage = message?.Replace("\n", " ");
            if (Target != null && !Target.IsDisposed) Target.Text = ConnectionMessage == null ? "Client" : $"Client - {ConnectionMessage}";
        }

        public static void EnterGame(S.StartInformation p)
        {
            StartInformation = p;
            DXControl.ActiveScene?.Dispose();
            DXControl.ActiveScene = new GameScene(p);
        }

        public static void SaveError(string ex)
        {
            try
            {
                File.AppendAllText(ErrorPath, $"[{Now}] {ex}{Environment.NewLine}", Encoding.UTF8);
            }
            catch { }
        }
    }
}
