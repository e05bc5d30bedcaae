// Stand-in for the game's renderer: it draws with GDI+ onto a back buffer bitmap and copies that
// buffer onto the main window, so that the controls can be seen and captured without a GPU.
using System.Drawing;
using System.Windows.Forms;

namespace Shared.Rendering
{
    public static class RenderingPipelineManager
    {
        public static Control Target { get; private set; }
        public static Bitmap BackBuffer { get; private set; }
        public static Graphics Graphics { get; private set; }

        public static void Initialize(Control target)
        {
            Target = target;
        }

        public static void BeginFrame()
        {
            Size size = Target.ClientSize;
            if (BackBuffer == null || BackBuffer.Size != size)
            {
                Graphics?.Dispose();
                BackBuffer?.Dispose();
                BackBuffer = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
                Graphics = Graphics.FromImage(BackBuffer);
            }
            Graphics.Clear(Color.Black);
        }

        public static void EndFrame()
        {
            if (Target == null || Target.IsDisposed || !Target.IsHandleCreated) return;
            using (Graphics graphics = Target.CreateGraphics())
                graphics.DrawImageUnscaled(BackBuffer, 0, 0);
        }
    }
}
