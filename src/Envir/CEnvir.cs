using System.Drawing;
using System.Text;
using Client.Envir.Translations;
using Client.UserModels;
using Library;
using MirDB;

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

        public static string ErrorPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errors.txt");

        /// <summary>Loads the settings file and the texts of the configured language.</summary>
        public static void LoadSettings()
        {
            ConfigReader.Load(typeof(Config));
            LoadLanguage();
        }

        /// <summary>English texts may be edited in their .ini file; a Disabled language class keeps its built-in texts.</summary>
        public static void LoadLanguage()
        {
            StringMessages messages = Config.Language == "Polish" ? new PolishMessages() : new EnglishMessages();
            ConfigReader.Load(messages);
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
