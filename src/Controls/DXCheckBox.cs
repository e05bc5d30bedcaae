/*
 * A check box that draws a 12-pixel box with its label to the right, and a filled inner square
 * when checked. A click flips Checked, which raises CheckedChanged only when the value really
 * changes. SetSilentState writes the field directly, so no event is raised. The size of the
 * control follows the label.
 */
using System.Drawing;
using System.Windows.Forms;
using Shared.Rendering;

namespace Client.Controls
{
    /// <summary>A tick box with its label to the right; a click toggles it.</summary>
    public class DXCheckBox : DXControl
    {
        public const int BoxSize = 12;
        public DXLabel Label;
        public event EventHandler<EventArgs> CheckedChanged;

        private bool _Checked;
        public bool Checked
        {
            get => _Checked;
            set
            {
                if (_Checked == value) return;
                _Checked = value;
                // Raised after the field is set, so handlers read the new value.
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public DXCheckBox()
        {
            Label = new DXLabel { Parent = this, IsControl = false, Location = new Point(BoxSize + 4, 0) };
            // The width is the box, a 4-pixel gap and the label. The height is at least 14, or the
            // label's height if that is taller.
            Label.SizeChanged += (o, e) => Size = new Size(BoxSize + 4 + Label.Size.Width, Math.Max(BoxSize + 2, Label.Size.Height));
            // Without this line, a check box whose label never changes size would keep a zero size
            // and could not be hit.
            Size = new Size(BoxSize + 2, BoxSize + 2);
        }

        /// <summary>Sets the state without raising CheckedChanged.</summary>
        public void SetSilentState(bool value) => _Checked = value;

        public override void OnMouseClick(MouseEventArgs e)
        {
            // A disabled box neither toggles nor raises MouseClick.
            if (!Enabled) return;
            Checked = !Checked;
            base.OnMouseClick(e);
        }

        protected override void DrawControl()
        {
            base.DrawControl();
            Rectangle area = DisplayArea;
            // Centres the box vertically: an area 20 high puts it 4 pixels down.
            Rectangle box = new Rectangle(area.X, area.Y + (area.Height - BoxSize) / 2, BoxSize, BoxSize);
            RenderingPipelineManager.FillRectangle(box, Color.FromArgb(16, 16, 16), false);
            RenderingPipelineManager.DrawRectangle(box, MouseControl == this ? Color.FromArgb(198, 166, 99) : Color.FromArgb(99, 83, 50));
            if (!Checked) return;
            // Shrinks the 12-pixel box to a 6-pixel square in its centre for the tick.
            box.Inflate(-3, -3);
            RenderingPipelineManager.FillRectangle(box, Enabled ? Color.FromArgb(198, 166, 99) : Color.Gray, false);
        }
    }
}
