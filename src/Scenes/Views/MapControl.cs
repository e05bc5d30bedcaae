using Client.Controls;
using Client.Envir;
using Client.Models;

namespace Client.Scenes.Views
{
    /// <summary>The map around the player with the objects in view; without art each is drawn as a plain marker with its name.</summary>
    public sealed class MapControl : DXControl
    {
        public const int CellWidth = 48, CellHeight = 32;

        /// <summary>The frame counter the map's animations run on.</summary>
        public int Animation;
        private DateTime AnimationTime;

        public readonly List<MapObject> Objects = new List<MapObject>();

        public MapControl()
        {
            BackColour = Color.FromArgb(24, 32, 24);
        }

        public override void Process()
        {
            base.Process();
            if (CEnvir.Now < AnimationTime) return;
            AnimationTime = CEnvir.Now.AddMilliseconds(100);
            Animation++;
        }
    }
}
