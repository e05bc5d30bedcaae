/*
 * Turns a bounded integer range into a draggable vertical bar. Value is clamped between MinValue
 * and MaxScroll, and every change of the range, the size or Value goes through UpdateScrollBar.
 * UpdateScrollBar lays out the arrow buttons and places the thumb proportionally in the track
 * between them. Arrows, wheel, track clicks and thumb drags all just assign Value, so clamping and
 * ValueChanged stay in one place.
 */
using System.Drawing;
using System.Windows.Forms;
using Shared.Rendering;

namespace Client.Controls
{
    /// <summary>
    /// A vertical scroll bar: Value runs from MinValue to MaxValue - VisibleSize; the arrows move it
    /// by Change, a click on the track by a page, the thumb (PositionBar) is dragged, the wheel scrolls.
    /// </summary>
    public class DXVScrollBar : DXControl
    {
        public DXButton UpButton, DownButton, PositionBar;
        public bool HideWhenNoScroll = true, ShowBackgroundSlider;
        public int Change = 10;
        public event EventHandler<EventArgs> ValueChanged;
        /// <summary>
        /// Distance from the thumb's top to the pointer when the press began, so dragging does not
        /// snap the thumb's top under the pointer.
        /// </summary>
        private int GrabOffset;

        private int _MinValue, _MaxValue = 100, _VisibleSize = 10, _Value;
        public int MinValue { get => _MinValue; set { _MinValue = value; UpdateScrollBar(); } }
        public int MaxValue { get => _MaxValue; set { _MaxValue = value; UpdateScrollBar(); } }
        public int VisibleSize { get => _VisibleSize; set { _VisibleSize = value; UpdateScrollBar(); } }
        /// <summary>
        /// With MinValue 0, MaxValue 100 and VisibleSize 10, the largest Value is 90; when
        /// VisibleSize covers the whole range it is MinValue and nothing scrolls.
        /// </summary>
        private int MaxScroll => Math.Max(MinValue, MaxValue - VisibleSize);

        public int Value
        {
            get => _Value;
            set
            {
                value = Math.Max(MinValue, Math.Min(MaxScroll, value));
                // Returns early when clamping leaves the value unchanged, so ValueChanged fires
                // only on a real change.
                if (_Value == value) return;
                _Value = value;
                UpdateScrollBar();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public DXVScrollBar()
        {
            BackColour = Color.FromArgb(24, 18, 12);
            Border = true;
            UpButton = new DXButton { Parent = this, Label = { Text = "^" }, AutoGrowToText = false };
            DownButton = new DXButton { Parent = this, Label = { Text = "v" }, AutoGrowToText = false };
            PositionBar = new DXButton { Parent = this, AutoGrowToText = false };
            UpButton.MouseClick += (o, e) => Value -= Change;
            DownButton.MouseClick += (o, e) => Value += Change;
            PositionBar.MouseDown += (o, e) => GrabOffset = e.Y - PositionBar.DisplayArea.Y;
            PositionBar.MouseMove += (o, e) =>
            {
                if (DownControl != PositionBar) return;
                int track = TrackLength - PositionBar.Size.Height;
                if (track <= 0) return;
                int y = e.Y - GrabOffset - DisplayArea.Y - UpButton.Size.Height;
                // Maps the thumb's top back to a value: with a track of 80, a thumb of 10 and a
                // scroll of 0–90, y = 35 gives round(35 × 90 / 70) = 45.
                Value = MinValue + (int)Math.Round((double)y * (MaxScroll - MinValue) / track);
            };
            Size = new Size(14, 100);
        }

        private int TrackLength => Math.Max(0, Size.Height - UpButton.Size.Height - DownButton.Size.Height);

        public override void OnSizeChanged(Size oValue, Size nValue)
        {
            base.OnSizeChanged(oValue, nValue);
            UpdateScrollBar();
        }

        /// <summary>Places the arrows and sizes the thumb to the visible part.</summary>
        public void UpdateScrollBar()
        {
            // UpdateScrollBar can run before the constructor has made the buttons; it does nothing
            // then.
            if (UpButton == null) return;
            int width = Size.Width, range = Math.Max(1, MaxValue - MinValue);
            UpButton.Size = DownButton.Size = new Size(width, Math.Min(width, Size.Height / 2));
            DownButton.Location = new Point(0, Size.Height - DownButton.Size.Height);
            int track = TrackLength;
            // The thumb is the visible share of the track, at least 10 pixels and never taller
            // than the track; track 80, VisibleSize 10 and range 100 give 8, raised to 10.
            int bar = Math.Min(track, Math.Max(10, track * Math.Min(VisibleSize, range) / range));
            int scroll = MaxScroll - MinValue;
            // Value 45 of 0–90 with track 80 and bar 10 puts the thumb 70 × 45 / 90 = 35 pixels
            // below the up arrow.
            int y = scroll <= 0 ? 0 : (track - bar) * (Math.Min(Value, MaxScroll) - MinValue) / scroll;
            PositionBar.Size = new Size(width, bar);
            PositionBar.Location = new Point(0, UpButton.Size.Height + y);
            PositionBar.Visible = scroll > 0;
            if (HideWhenNoScroll) Visible = scroll > 0;
        }

        public override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled) return;
            Value += e.Y < PositionBar.DisplayArea.Y ? -VisibleSize : VisibleSize;
        }

        public override void OnMouseWheel(MouseEventArgs e) => DoMouseWheel(this, e);

        public void DoMouseWheel(object sender, MouseEventArgs e)
        {
            // A wheel step of one notch moves the bar by Change, with wheel-up lowering Value;
            // integer division drops a partial notch.
            Value -= e.Delta / SystemInformation.MouseWheelScrollDelta * Change;
        }

        protected override void DrawControl()
        {
            base.DrawControl();
            if (!ShowBackgroundSlider) return;
            Rectangle area = DisplayArea;
            RenderingPipelineManager.FillRectangle(new Rectangle(area.X + area.Width / 2 - 1, area.Y + UpButton.Size.Height, 2, TrackLength), Color.FromArgb(99, 83, 50), false);
        }
    }
}
