/*
 * Renders a text string into a cached bitmap texture with GDI+, and while AutoSize is on, sizes
 * the control to the measured text. Property setters mark the texture stale and remeasure.
 * CheckAutoSize sets the size from GetSize plus PaddingBottom. CreateTexture later redraws the
 * whole text, including any outline or shadow, into a texture exactly the size of the control.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Client.Envir;
using Shared.Rendering;

namespace Client.Controls
{
    /// <summary>Text drawn with GDI+ into the label's texture, remade when the text, font or colours change.</summary>
    public class DXLabel : DXControl
    {
        /// <summary>
        /// Each read builds a new Font from the configured name and scaled size, so every caller
        /// receives a separate instance.
        /// </summary>
        public static Font DefaultFont => new Font(Config.FontName, CEnvir.FontSize(8F));

        private Font _Font = DefaultFont;
        /// <summary>
        /// A null font falls back to DefaultFont instead of being stored.
        /// </summary>
        public Font Font { get => _Font; set { if (_Font == value) return; _Font = value ?? DefaultFont; TextureValid = false; CheckAutoSize(); } }

        private bool _AutoSize = true;
        public bool AutoSize { get => _AutoSize; set { if (_AutoSize == value) return; _AutoSize = value; CheckAutoSize(); } }

        private TextFormatFlags _DrawFormat = TextFormatFlags.NoPrefix;
        public TextFormatFlags DrawFormat { get => _DrawFormat; set { if (_DrawFormat == value) return; _DrawFormat = value; TextureValid = false; CheckAutoSize(); } }

        private bool _Outline = true;
        public bool Outline { get => _Outline; set { if (_Outline == value) return; _Outline = value; TextureValid = false; CheckAutoSize(); } }

        private int _PaddingBottom;
        /// <summary>Extra height below the text when the label sizes itself.</summary>
        public int PaddingBottom { get => _PaddingBottom; set { _PaddingBottom = value; CheckAutoSize(); } }

        private Color _OutlineColour = Color.Black;
        public Color OutlineColour { get => _OutlineColour; set { if (_OutlineColour == value) return; _OutlineColour = value; TextureValid = false; } }

        public DXLabel()
        {
            BackColour = Color.Empty;
            ForeColour = Constants.PrimaryColour;
            Text = string.Empty;
        }

        public override void OnTextChanged(string oValue, string nValue)
        {
            base.OnTextChanged(oValue, nValue);
            CheckAutoSize();
        }

        private void CheckAutoSize()
        {
            if (!AutoSize) return;
            Size size = GetSize(Text, Font, Outline, DrawFormat);
            // An empty measurement stays empty, so padding never gives a blank label any height.
            Size = size.IsEmpty ? size : new Size(size.Width, size.Height + PaddingBottom);
        }

        public static Size GetSize(string text, Font font, bool outline, TextFormatFlags format = TextFormatFlags.NoPrefix)
        {
            if (string.IsNullOrEmpty(text)) return Size.Empty;
            // The text is measured against an unbounded size with WordBreak cleared, so the result
            // is its unwrapped extent.
            Size size = TextRenderer.MeasureText(text, font, new Size(int.MaxValue, int.MaxValue), format & ~TextFormatFlags.WordBreak);
            // The outline adds one pixel on each side: text measuring 40 × 12 gives 42 × 14.
            return outline ? new Size(size.Width + 2, size.Height + 2) : size;
        }

        protected override void CreateTexture()
        {
            // An empty or zero-sized label holds no texture; marking it valid stops a rebuild
            // until another change invalidates it.
            if (Size.Width <= 0 || Size.Height <= 0 || string.IsNullOrEmpty(Text))
            {
                DisposeTexture();
                TextureValid = true;
                return;
            }
            // A new texture is made only when none is valid or the size changed; otherwise the
            // existing bitmap is cleared and redrawn.
            if (!ControlTexture.IsValid || TextureSize != Size)
            {
                DisposeTexture();
                TextureSize = Size;
                ControlTexture = RenderingPipelineManager.CreateTexture(TextureSize, RenderTextureFormat.Argb8888);
                RenderingPipelineManager.RegisterControlCache(this);
            }

            using (Graphics graphics = Graphics.FromImage(ControlTexture.Bitmap))
            {
                graphics.Clear(Color.Transparent);
                graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                Rectangle area = new Rectangle(Point.Empty, Size);
                // A disabled label draws in fixed grey, whatever its ForeColour.
                Color colour = Enabled ? ForeColour : Color.FromArgb(125, 125, 125);
                if (Outline)
                {
                    // The area shrinks one pixel each side to leave room for the outline. The
                    // outline is the text drawn at the eight neighbouring offsets in
                    // OutlineColour, before the final pass draws over it.
                    area.Inflate(-1, -1);
                    for (int x = -1; x <= 1; x++)
                        for (int y = -1; y <= 1; y++)
                            if (x != 0 || y != 0)
                                TextRenderer.DrawText(graphics, Text, Font, new Rectangle(area.X + x, area.Y + y, area.Width, area.Height), OutlineColour, DrawFormat);
                }
                else if (DropShadow)
                    TextRenderer.DrawText(graphics, Text, Font, new Rectangle(area.X + 1, area.Y + 1, area.Width, area.Height), Color.Black, DrawFormat);
                TextRenderer.DrawText(graphics, Text, Font, area, colour, DrawFormat);
            }
            TextureValid = true;
            // The cached texture is given an expiry of CacheDuration from now.
            ExpireTime = CEnvir.Now + Config.CacheDuration;
        }
    }
}
