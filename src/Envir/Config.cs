/*
 * Holds client settings as static properties that ConfigReader loads from Client.ini, grouped by
 * ConfigSection into network, graphics and game sections.
 */
using System.Drawing;
using Library;

namespace Client.Envir
{
    [ConfigPath(@".\Client.ini")]
    public static class Config
    {
        [ConfigSection("Network")]
        public static string IPAddress { get; set; } = "127.0.0.1";
        public static int Port { get; set; } = 7000;
        public static string CharacterName { get; set; } = "Hero";

        [ConfigSection("Graphics")]
        public static Size GameSize { get; set; } = new Size(1024, 768);
        public static string FontName { get; set; } = "Tahoma";
        public static TimeSpan CacheDuration { get; set; } = TimeSpan.FromMinutes(1);

        [ConfigSection("Game")]
        public static string Language { get; set; } = "English";
        /// <summary>
        /// When on, Escape closes a window but leaves the key unhandled, so it can reach and close
        /// the other open windows too.
        /// </summary>
        public static bool EscapeCloseAll { get; set; } = false;
        public static string HighlightedItems { get; set; } = string.Empty;
        /// <summary>Compact loot piles: one item per pile of ground items, with its count.</summary>
        public static bool GroundLootDense { get; set; } = true;
    }
}
