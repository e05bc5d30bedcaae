using System.Drawing;
using MirDB;

namespace Client.UserModels
{
    /// <summary>Where a window stands, and whether it shows, for one game size.</summary>
    public sealed class WindowSetting : DBObject
    {
        public Size Resolution { get; set; }
        public WindowType Window { get; set; }
        public Size Size { get; set; }
        public Point Location { get; set; }
        public bool Visible { get; set; }
    }
}
