using Library;

namespace Client.Models
{
    public static partial class FrameSet
    {
        /// <summary>The player animations (the horse window's mount preview); the art they index is absent, so none is known.</summary>
        public static Dictionary<MirAnimation, Frame> Players = new Dictionary<MirAnimation, Frame>();
    }
}
