/*
 * Describes animations as a first image, a frame count and a per-direction image stride, giving
 * every frame the same delay. It also holds the default monster standing animation and a record of
 * an object's action, direction and location.
 */
using Library;

namespace Client.Models
{
    /// <summary>One animation: its first image, frame count, images per direction and each frame's delay.</summary>
    public sealed class Frame
    {
        public int StartIndex, FrameCount, OffSet;
        public TimeSpan[] Delays;

        public Frame(int startIndex, int frameCount, int offSet, TimeSpan delay)
        {
            StartIndex = startIndex;
            FrameCount = frameCount;
            OffSet = offSet;
            // Every frame gets the same delay. A frame count of zero gives an empty array, and a
            // negative count makes Enumerable.Repeat throw.
            Delays = Enumerable.Repeat(delay, frameCount).ToArray();
        }
    }

    public static partial class FrameSet
    {
        /// <summary>
        /// Standing uses 4 frames at 500 ms each, with 10 images per direction. For example,
        /// direction 2 starts at image 20 and plays images 20 to 23.
        /// </summary>
        public static Dictionary<MirAnimation, Frame> DefaultMonster = new Dictionary<MirAnimation, Frame>
        {
            [MirAnimation.Standing] = new Frame(0, 4, 10, TimeSpan.FromMilliseconds(500)),
        };
    }

    public sealed class ObjectAction
    {
        public MirAction Action;
        public MirDirection Direction;
        public Point Location;

        public ObjectAction(MirAction action, MirDirection direction, Point location)
        {
            Action = action;
            Direction = direction;
            Location = location;
        }
    }
}
