/*
 * Keeps a rolling set of at most six chat labels, anchored to the bottom-left corner of whatever
 * parent it is given. Each new message adds a label and disposes the oldest once the count passes
 * six. Every line is then laid out again, 16 pixels apart from the top.
 */
using Client.Controls;
using Library;

namespace Client.Scenes.Views
{
    /// <summary>The chat lines the game shows the player, newest at the bottom.</summary>
    public sealed class ChatBox : DXControl
    {
        private const int LineCount = 6;
        private readonly List<DXLabel> Lines = new List<DXLabel>();

        public ChatBox()
        {
            // Six 16-pixel lines plus 2 pixels of padding above and below: 6 * 16 + 4 = 100.
            Size = new Size(420, LineCount * 16 + 4);
            BackColour = Color.FromArgb(120, 0, 0, 0);
            PassThrough = true;
        }

        public override void OnParentChanged(DXControl oValue, DXControl nValue)
        {
            base.OnParentChanged(oValue, nValue);
            // Sits 4 pixels in from the parent's left and bottom edges, using the parent's size at
            // the moment it is attached.
            if (nValue != null) Location = new Point(4, nValue.Size.Height - Size.Height - 4);
        }

        public void ReceiveChat(string text, MessageType type)
        {
            Lines.Add(new DXLabel
            {
                Parent = this,
                IsControl = false,
                Text = text,
                ForeColour = type == MessageType.System ? Color.Yellow : type == MessageType.Announcement ? Color.DeepSkyBlue : Color.White,
            });
            if (Lines.Count > LineCount)
            {
                // Disposing the label before RemoveAt takes it off the screen as well as out of
                // the list.
                Lines[0].Dispose();
                Lines.RemoveAt(0);
            }
            // Every label is moved again, so after a drop the oldest remaining line moves up to y
            // = 2.
            for (int i = 0; i < Lines.Count; i++) Lines[i].Location = new Point(4, 2 + i * 16);
        }
    }
}
