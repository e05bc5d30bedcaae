namespace Library
{
    /// <summary>An animation's frames in an image library: the first image, frames per direction, and each frame's delay.</summary>
    public sealed class Frame
    {
        public int StartIndex, FrameCount, OffSet;
        public TimeSpan[] Delays;
    }

    /// <summary>The player animations' frames; the art they index is absent, so none is known.</summary>
    public static class FrameSet
    {
        public static Dictionary<MirAnimation, Frame> Players = new Dictionary<MirAnimation, Frame>();
    }
}
