/*
 * Draws one image from an art library picked by a LibraryFile key, and can animate through a run
 * of images by moving Index with the clock. Setting LibraryFile looks up the library, and setting
 * Index resizes the control to that image through UpdateSize. DrawControl draws DrawIndex at the
 * display area after the base drawing. DXAnimatedControl recomputes Index on each Process call
 * from the time since AnimationStart; when a non-looping run ends, it stops, stays on the last
 * frame and raises AfterAnimation.
 */
using System.Drawing;
using Client.Envir;
using Library;
using Shared.Envir;
using Shared.Rendering;

namespace Client.Controls
{
    /// <summary>A control showing one image of an art library; the art is absent, so it shows only its back colour and children.</summary>
    public class DXImageControl : DXControl
    {
        public MirLibrary Library;
        public bool UseOffSet, Blend, PixelDetect, FixedSize;
        public bool DrawImage = true;
        public Color ImageColour = Color.White;

        private LibraryFile _LibraryFile;
        public LibraryFile LibraryFile
        {
            get => _LibraryFile;
            set
            {
                _LibraryFile = value;
                // TryGetValue leaves Library null when the key is not in the list, so UpdateSize
                // and DrawControl then skip the image.
                CEnvir.LibraryList.TryGetValue(value, out Library);
                UpdateSize();
            }
        }

        private int _Index = -1;
        public int Index
        {
            get => _Index;
            set
            {
                if (_Index == value) return;
                _Index = value;
                UpdateSize();
            }
        }

        /// <summary>Takes the image's size unless the size is fixed or the image is missing.</summary>
        private void UpdateSize()
        {
            // FixedSize keeps a size the caller set, and an empty size from GetSize leaves the
            // current size in place.
            if (FixedSize || Library == null) return;
            Size size = Library.GetSize(Index);
            if (!size.IsEmpty) Size = size;
        }

        /// <summary>
        /// Subclasses can draw a different image from the one that set the size.
        /// </summary>
        protected virtual int DrawIndex => Index;

        protected override void DrawControl()
        {
            base.DrawControl();
            if (!DrawImage || Library == null) return;
            Rectangle area = DisplayArea;
            Library.Draw(DrawIndex, area.X, area.Y, ImageColour, UseOffSet, Opacity, ImageType.Image);
        }
    }

    /// <summary>Shows FrameCount images from BaseIndex over AnimationDelay, looping or once.</summary>
    public class DXAnimatedControl : DXImageControl
    {
        public int BaseIndex, FrameCount;
        public bool Loop = true;
        public TimeSpan AnimationDelay = TimeSpan.FromSeconds(1);
        public DateTime AnimationStart;
        public event EventHandler<EventArgs> AfterAnimation;

        private bool _Animated;
        public bool Animated
        {
            get => _Animated;
            set
            {
                if (_Animated == value) return;
                _Animated = value;
                // MinValue marks the start as not yet taken, so the next Process call stamps the
                // current time and the run begins at frame zero.
                if (value) AnimationStart = DateTime.MinValue;
            }
        }

        public override void Process()
        {
            base.Process();
            if (!Animated || FrameCount <= 0) return;
            if (AnimationStart == DateTime.MinValue) AnimationStart = CEnvir.Now;
            // Clamping to at least one tick keeps a zero or negative delay from dividing by zero.
            long delay = Math.Max(1, AnimationDelay.Ticks);
            // One AnimationDelay spans all the frames: with FrameCount 4 and a 1-second delay, 0.6
            // s elapsed gives 6,000,000 × 4 / 10,000,000 = 2.
            long frame = (CEnvir.Now - AnimationStart).Ticks * FrameCount / delay;
            if (frame >= FrameCount && !Loop)
            {
                // Clearing Animated makes later Process calls return early, so the last frame
                // stays shown.
                Animated = false;
                Index = BaseIndex + FrameCount - 1;
                AfterAnimation?.Invoke(this, EventArgs.Empty);
                return;
            }
            // When looping, the modulo wraps the count: frame 5 of 4 shows BaseIndex + 1.
            Index = BaseIndex + (int)(frame % FrameCount);
        }
    }
}
