using Client.Envir;
using Library;

namespace Client.Models
{
    /// <summary>The monster's body animation, as the atlas and codex previews draw it (blank without art).</summary>
    public partial class MonsterObject
    {
        public MirLibrary BodyLibrary;
        public int BodyShape;
        public float Scale = 1F;
        public Color DrawColour = Color.White;
        private Frame CurrentFrame;
        private int FrameIndex;
        private DateTime FrameStart;

        public int BodyFrame => CurrentFrame == null ? -1 : BodyShape * 1000 + CurrentFrame.StartIndex + CurrentFrame.OffSet * (int)Direction + FrameIndex;

        public void UpdateLibraries()
        {
            CEnvir.LibraryList.TryGetValue(LibraryFile.Monster, out BodyLibrary);
        }

        /// <summary>Previews only stand: every action plays the standing frames in its direction.</summary>
        public void SetAnimation(ObjectAction action)
        {
            if (BodyLibrary == null) UpdateLibraries();
            Direction = action.Direction;
            CurrentFrame = FrameSet.DefaultMonster[MirAnimation.Standing];
            FrameIndex = 0;
            FrameStart = CEnvir.Now;
        }

        /// <summary>Moves to the frame the time since the action began falls in, looping.</summary>
        public void Process()
        {
            if (CurrentFrame == null) return;
            double total = CurrentFrame.Delays.Sum(x => x.TotalMilliseconds);
            if (total <= 0) return;
            double ms = (CEnvir.Now - FrameStart).TotalMilliseconds % total;
            for (FrameIndex = 0; FrameIndex < CurrentFrame.FrameCount - 1 && ms >= CurrentFrame.Delays[FrameIndex].TotalMilliseconds; FrameIndex++)
                ms -= CurrentFrame.Delays[FrameIndex].TotalMilliseconds;
        }
    }
}
