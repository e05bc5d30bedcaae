/*
 * A button control that chooses its image frame from the pointer state. When its image library has
 * no image for that frame, it paints a flat face whose colour depends on whether the button is
 * enabled, pressed or hovered, and on its ButtonType. The text is carried by a label that covers
 * the whole button. Size changes are copied to the label, and text changes can make the button
 * wider.
 */
using System.Drawing;
using System.Windows.Forms;
using Shared.Rendering;

namespace Client.Controls
{
    public enum ButtonType
    {
        Default,
        SmallButton,
    }

    /// <summary>A clickable button with a centred label; without art it draws a framed face that lights on hover and darkens when pressed.</summary>
    public class DXButton : DXImageControl
    {
        public DXLabel Label;
        public ButtonType ButtonType;
        /// <summary>Widens the button when its label's text grows past it.</summary>
        public bool AutoGrowToText = true;
        /// <summary>
        /// A value of -1 means there is no separate frame, so DrawIndex falls back to Index.
        /// </summary>
        public int HoverIndex = -1, PressedIndex = -1;

        /// <summary>
        /// A press takes priority over hover. While the button is the DownControl and PressedIndex
        /// is set, that frame shows even after the pointer moves off.
        /// </summary>
        protected override int DrawIndex => DownControl == this && PressedIndex >= 0 ? PressedIndex : MouseControl == this && HoverIndex >= 0 ? HoverIndex : Index;

        public DXButton()
        {
            Size = new Size(80, DefaultHeight);
            Border = true;
            // The label has IsControl set to false, so FindControl never returns it and a click on
            // the text reaches the button.
            Label = new DXLabel
            {
                Parent = this,
                AutoSize = false,
                IsControl = false,
                ForeColour = Color.White,
                DrawFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix,
                Size = Size,
            };
            // This only ever widens the button. A button 80 wide with a text width of 95 becomes
            // 95, and shorter text later still leaves it at 95.
            Label.TextChanged += (o, e) => { if (AutoGrowToText) Size = new Size(Math.Max(Size.Width, TextWidth), Size.Height); };
        }

        /// <summary>
        /// Adds 12 pixels to the measured width of the text.
        /// </summary>
        private int TextWidth => DXLabel.GetSize(Label.Text, Label.Font, Label.Outline).Width + 12;

        /// <summary>Sizes the button to its text, at most maxWidth wide.</summary>
        public void ResizeToFitText(int maxWidth)
        {
            // Unlike auto-grow, this can also shrink the button. A text width of 60 with maxWidth
            // 120 gives 60, and the height stays the same.
            Size = new Size(Math.Min(maxWidth, TextWidth), Size.Height);
        }

        public override void OnSizeChanged(Size oValue, Size nValue)
        {
            base.OnSizeChanged(oValue, nValue);
            // Needs the null check because the constructor sets Size before Label exists.
            if (Label != null) Label.Size = nValue;
        }

        public override void OnEnabledChanged(bool oValue, bool nValue)
        {
            base.OnEnabledChanged(oValue, nValue);
            Label.Enabled = nValue;
        }

        protected override void DrawControl()
        {
            if (Library?.GetImage(DrawIndex) == null)
            {
                // The pressed colour shows only while the pointer is still over the pressed
                // button. A disabled button always gets the dark face.
                Color face = !Enabled ? Color.FromArgb(40, 36, 30)
                    : DownControl == this && MouseControl == this ? Color.FromArgb(45, 35, 15)
                    : MouseControl == this ? Color.FromArgb(110, 85, 40)
                    : ButtonType == ButtonType.SmallButton ? Color.FromArgb(60, 48, 25) : Color.FromArgb(75, 58, 28);
                RenderingPipelineManager.FillRectangle(DisplayArea, face, false);
            }
            base.DrawControl();
        }

        protected override void DrawBorder()
        {
            // The border lights up on hover only when the button is enabled; otherwise it uses
            // BorderColour.
            if (Border) RenderingPipelineManager.DrawRectangle(DisplayArea, MouseControl == this && Enabled ? Color.FromArgb(198, 166, 99) : BorderColour);
        }
    }
}
