// Stand-in for the game's renderer: it draws with GDI+ onto a back buffer bitmap and copies that
// buffer onto the main window, so that the controls can be seen and captured without a GPU.
// Textures are plain System.Drawing bitmaps.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Shared.Rendering
{
    public static class RenderingPipelineManager
    {
        public static Control Target { get; private set; }
        public static Bitmap BackBuffer { get; private set; }
        public static Graphics Graphics { get; private set; }
        public static readonly HashSet<object> ControlCaches = new HashSet<object>();

        private static float Opacity = 1F;

        public static void Initialize(Control target)
        {
            Target = target;
        }

        public static void BeginFrame()
        {
            Size size = Target?.ClientSize ?? new Size(1024, 768);
            if (BackBuffer == null || BackBuffer.Size != size)
            {
                Graphics?.Dispose();
                BackBuffer?.Dispose();
                BackBuffer = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
                Graphics = Graphics.FromImage(BackBuffer);
            }
            Graphics.ResetClip();
            Graphics.Clear(Color.Black);
            Opacity = 1F;
        }

        public static void EndFrame()
        {
            if (Target == null || Target.IsDisposed || !Target.IsHandleCreated) return;
            using (Graphics graphics = Target.CreateGraphics())
                graphics.DrawImageUnscaled(BackBuffer, 0, 0);
        }

        public static float GetOpacity() => Opacity;
        public static void SetOpacity(float opacity) => Opacity = Math.Min(1F, Math.Max(0F, opacity));

        public static void SetClip(Rectangle area) => Graphics?.SetClip(area);
        public static void ResetClip() => Graphics?.ResetClip();

        public static RenderTexture CreateTexture(Size size, RenderTextureFormat format)
        {
            return new RenderTexture { Bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb) };
        }

        public static void ReleaseTexture(RenderTexture texture)
        {
            texture.Bitmap?.Dispose();
        }

        public static TextureLock LockTexture(RenderTexture texture, TextureLockMode mode)
        {
            ImageLockMode lockMode = mode == TextureLockMode.Read ? ImageLockMode.ReadOnly : mode == TextureLockMode.Write ? ImageLockMode.WriteOnly : ImageLockMode.ReadWrite;
            return new TextureLock(texture.Bitmap, lockMode);
        }

        /// <summary>Records a control that keeps its own texture (the renderer would drop them on a device reset).</summary>
        public static void RegisterControlCache(object control) => ControlCaches.Add(control);
        public static void UnregisterControlCache(object control) => ControlCaches.Remove(control);

        public static void DrawTexture(RenderTexture texture, Rectangle? source, RectangleF destination, Color colour)
        {
            if (Graphics == null || !texture.IsValid) return;
            Rectangle src = source ?? new Rectangle(Point.Empty, texture.Bitmap.Size);
            float a = Opacity * colour.A / 255F;
            if (a <= 0F) return;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix { Matrix00 = colour.R / 255F, Matrix11 = colour.G / 255F, Matrix22 = colour.B / 255F, Matrix33 = a });
                Graphics.DrawImage(texture.Bitmap, new[] { destination.Location, new PointF(destination.Right, destination.Y), new PointF(destination.X, destination.Bottom) }, src, GraphicsUnit.Pixel, attributes);
            }
        }

        /// <summary>Fills an area with a colour at the current opacity; blend draws it additively in the real renderer, here as a plain fill.</summary>
        public static void FillRectangle(Rectangle area, Color colour, bool blend)
        {
            if (Graphics == null || colour.A == 0) return;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb((int)(colour.A * Opacity), colour)))
                Graphics.FillRectangle(brush, area);
        }

        public static void DrawRectangle(Rectangle area, Color colour)
        {
            if (Graphics == null || colour.A == 0) return;
            using (Pen pen = new Pen(Color.FromArgb((int)(colour.A * Opacity), colour)))
                Graphics.DrawRectangle(pen, area.X, area.Y, area.Width - 1, area.Height - 1);
        }
    }

    /// <summary>A texture of the stand-in renderer: a GDI+ bitmap.</summary>
    public struct RenderTexture
    {
        public Bitmap Bitmap;
        public bool IsValid => Bitmap != null;
    }

    public enum RenderTextureFormat
    {
        Argb8888,
    }

    public enum TextureLockMode
    {
        Read,
        Write,
        ReadWrite,
    }

    /// <summary>A locked texture's pixels (32 bpp ARGB), unlocked on Dispose.</summary>
    public sealed class TextureLock : IDisposable
    {
        private readonly Bitmap Bitmap;
        private readonly BitmapData Data;

        public IntPtr DataPointer => Data.Scan0;
        public int Pitch => Data.Stride;

        public TextureLock(Bitmap bitmap, ImageLockMode mode)
        {
            Bitmap = bitmap;
            Data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), mode, PixelFormat.Format32bppArgb);
        }

        public void Dispose() => Bitmap.UnlockBits(Data);
    }
}
