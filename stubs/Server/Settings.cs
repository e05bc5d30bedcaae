// Stands in for the game server's settings: the port and the one character's start data, read from Server.ini.
using System.Drawing;
using Library;

namespace Server
{
    [ConfigPath(@".\Server.ini")]
    public static class Settings
    {
        [ConfigSection("Network")]
        public static int Port { get; set; } = 7000;

        [ConfigSection("Character")]
        public static string CharacterName { get; set; } = "Hero";
        public static MirClass Class { get; set; } = MirClass.Warrior;
        public static MirGender Gender { get; set; } = MirGender.Male;
        public static int Level { get; set; } = 1;
        public static int Rebirth { get; set; }
        public static long Experience { get; set; }
        public static long Gold { get; set; } = 1000;
        public static long GameGold { get; set; } = 100;
        public static int MapIndex { get; set; } = 1;
        public static Point Location { get; set; } = new Point(100, 100);
    }
}
