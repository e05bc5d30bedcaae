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
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                return size * 96F / graphics.DpiX;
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
